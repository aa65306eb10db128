/*
 * Frequencies spaced ten apart from Daily 10 to FortNightly 80, so FortNightly sorts numerically
 * after Yearly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum RecurringPaymentFrequency
    {
        Daily = 10,

        Weekly = 20,

        Monthly = 30,

        Quarterly = 40,

        HalfYearly = 50,

        Yearly = 60,

        OneTimeSchedule = 70,

        FortNightly = 80
    }
}
