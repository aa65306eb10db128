/*
 * Referral check categories marked Flags, from General 0 to ANPM 4.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    [Flags]
    public enum ReferralCheckCategory
    {
        General = 0,

        Terrorist = 1,

        PEP = 2,

        Country = 3,

        ANPM = 4
    }
}
