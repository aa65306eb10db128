/*
 * Rate kinds: Bonus is 0 and the default, Interest 1, Penalty 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum RateType
	{
		Bonus = 0,

		Interest = 1,

		Penalty = 2
	}
}
