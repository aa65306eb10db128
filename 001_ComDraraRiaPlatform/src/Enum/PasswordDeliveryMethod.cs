/*
 * Password delivery channels 1 to 4: email, SMS, split, or full.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PasswordDeliveryMethod
    {
        Email = 1,
        SMS = 2,
        SplitInEmailSMS = 3,
        FullInEmailSMS = 4,
    }
}
