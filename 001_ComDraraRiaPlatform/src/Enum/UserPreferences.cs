/*
 * Preference keys 0 to 2: VAT indicator, VAT percentage, Ivsp percentage.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum UserPreferences
    {
        VatIndicator = 0,
        VatPercentage = 1,
        IvspPercentage = 2
    }
}
