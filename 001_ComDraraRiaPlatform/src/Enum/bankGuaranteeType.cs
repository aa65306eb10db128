/*
 * Four-letter guarantee codes 0 to 19 whose numbers differ from SBLCTypeCode: APG2 is 0 here but 9
 * there.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum bankGuaranteeType
	{
		APG2 = 0,

		APGU = 1,

		BGFR = 2,

		BIG2 = 3,

		BIGU = 4,

		PAG2 = 5,

		PAGU = 6,

		PEG2 = 7,

		PEGU = 8,

		RMG2 = 9,

		RMGU = 10,

		CBEL = 11,

		GIEM = 12,

		SBLC = 13,

		BGBG = 14,

		BGCB = 15,

		BGIB = 16,

		SBLA = 17,

		SBLO = 18,

		BKGT = 19
	}
}
