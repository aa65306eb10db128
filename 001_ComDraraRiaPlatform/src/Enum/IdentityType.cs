/*
 * Identity kinds marked Flags, with the values 1, 2 and 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    [Flags]
    public enum IdentityType
    {
        IdentityCard = 1,

        PermitOfResidence = 2,

        Passport = 3
    }
}
