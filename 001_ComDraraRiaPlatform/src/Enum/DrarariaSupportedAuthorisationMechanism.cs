/*
 * Supported authorisation mechanisms; NONE is 0 and None is 99, two distinct values whose names
 * differ only in case.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DrarariaSupportedAuthorisationMechanism
    {
        DraraRia = 1,
        DS = 2,
        SMA = 3,
        SmartCard = 4,
        ME = 5,
        OTP = 6,
        FP = 7,
        FACE = 8,
        BM = 9,
        TOKEN = 10,
		UsbAuthorisation = 11,
        Sms = 12,
        PIN = 13,
        None = 99,
        NONE = 0
    }
}
