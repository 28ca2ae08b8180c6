/*
 * Names four operations, START, PAUSE, RESUME and STOP, numbered 0 to 3 by default.
 */
namespace FenvaDex.Union
{
	public enum LGScreenRecordOperate
	{
		START,
		PAUSE,
		RESUME,
		STOP
	}
}
