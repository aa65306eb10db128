/*
 * Three-letter trade term codes numbered 1 to 11; zero is unnamed.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum TransportDoc
	{
		FOB = 1,

		CFR = 2,

		CIF = 3,

		EXW = 4,

		FCA = 5,

		CPT = 6,

		CIP = 7,

		DAT = 8,

		DAP = 9,

		DDP = 10,

		FAS = 11
	}
}
