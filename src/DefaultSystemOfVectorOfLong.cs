/// <summary>
/// Concrete generic long-keyed list that adds nothing to its base.
/// </summary>
public class DefaultSystemOfVectorOfLong<T> : ABS_SystemOfVectorOfLongT<T>
{

}
