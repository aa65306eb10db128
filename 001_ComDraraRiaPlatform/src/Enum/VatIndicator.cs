/*
 * How VAT applies: inclusive 1, exclusive 2, not applicable 3.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum VatIndicator
    {
        VatInclusive = 1,
        VatExclusive = 2,
        VatNotApplicable = 3
    }
}
