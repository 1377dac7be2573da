/// <summary>
/// Constant log switches, of which only LOG_STACK_LOG and LOG_TIPS are true. Because they are
/// const, their values are copied into the code that reads them, so that code must be rebuilt after
/// a change.
/// </summary>
public class GzBaseLog
{
	public const bool LOG_STACK_LOG = true;

	public const bool LOG_UI = false;

	public const bool LOG_ERROR_TRACE = false;

	public const bool LOG_TRIGGER_EVENT = false;

	public const bool LOG_SYRODOR_SDK = false;

	public const bool LOG_TASK = false;

	public const bool LOG_SAVE_LOCAL = false;

	public const bool LOG_LOCAL_DATA = false;

	public const bool LOG_PROTOCOL_HANDLE = false;

	public const bool LOG_PROTOCOL_RECEIVE = false;

	public const bool LOG_PROTOCOL_SEND = false;

	public const bool LOG_SEND_HEADER = false;

	public const bool LOG_TIPS = true;

	public const bool LOG_CHANNEL = false;
}
