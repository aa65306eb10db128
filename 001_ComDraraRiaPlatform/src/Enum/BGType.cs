/*
 * Bank guarantee kinds; the international kind is 0, the default value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum BGType
    {
        InternationalBankGurantee = 0,
        ImmigrationsBondsBankGuarantee = 1
    }
}
