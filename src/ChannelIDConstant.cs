/// <summary>
/// An empty class that declares no constants or other members.
/// </summary>
public class ChannelIDConstant
{
}
