/*
 * Occupation kinds; Employed is 1, and the rest count up to Entrepreneur at 6.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum KycOccupationType
    {
		Employed = 1,

		Pensioner,

		Student,

		Unemployed,

		Other,

		Entrepreneur
	}
}
