/*
 * Four-letter codes 0 to 9, ordered like SBLCType so the numbers correspond.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum SBLCTypeCode
	{
		BIGU = 0,

		PEGU = 1,

		APGU = 2,

		PAGU = 3,

		RMGU = 4,

		BIG2 = 5,

		PEG2 = 6,

		PAG2 = 7,

		RMG2 = 8,

		APG2 = 9,
	}
}
