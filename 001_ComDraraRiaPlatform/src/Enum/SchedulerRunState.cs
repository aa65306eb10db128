/*
 * Scheduler states: Running is 0 and the default, then Waiting, Stopped, LastRunFailed.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum SchedulerRunState
	{
		Running = 0,

		Waiting = 1,

		Stopped = 2,

		LastRunFailed = 3
	}
}
