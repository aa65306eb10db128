/*
 * Scheduler intervals 0 to 4, from Daily down to Second.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum SchedulerType
	{
		Daily = 0,

		DailyFixedHour = 1,

		Hourly = 2,

		Minute = 3,

		Second = 4
	}
}
