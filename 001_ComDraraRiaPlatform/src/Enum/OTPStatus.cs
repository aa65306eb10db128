/*
 * OTP states 0 to 4; Deleted is 0, so it is the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum OTPStatus
    {
        Deleted = 0,
        Active = 1,
        Verified = 2,
        Locked = 3,
        Expired = 4
    }
}
