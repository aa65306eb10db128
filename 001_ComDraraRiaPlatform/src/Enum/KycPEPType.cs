/*
 * PEP categories; MP is 1, and the rest count up to Other at 6.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum KycPEPType
    {
		MP = 1,

		Gov,

		Mayor,

		NotPublic,

		Judge,

		Other
	}
}
