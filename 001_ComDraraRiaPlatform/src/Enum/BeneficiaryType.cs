/*
 * Beneficiary kinds O (1) and T (8); no member is 0.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum BeneficiaryType
    {
        O = 1,
        T = 8
    }

}
