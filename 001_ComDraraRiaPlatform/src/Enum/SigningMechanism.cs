/*
 * Signing mechanisms 0 to 5; None is 0 and the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum SigningMechanism
    {
        None = 0,
        Capicom = 1,
        Crypto = 2,
        Certificate = 3,
        Otp = 4,
        ME = 5
    }
}
