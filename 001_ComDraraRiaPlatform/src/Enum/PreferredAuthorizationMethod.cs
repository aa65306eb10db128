/*
 * Authorization methods numbered 0 to 7; None is 0 and the default, and FINGERPRINT is last.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PreferredAuthorizationMethod
    {
        None = 0,
        DRARARIA = 1,
        DS = 2,
        SMA = 3,
        SMARTCARD = 4,
        ME = 5,
        OTP = 6,
        FINGERPRINT = 7
    }
}
