/*
 * Length bounds held as values: internet banking 8 to 28, SMS 6 to 21, telephone 6.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PasswordLength
    {
        InternetBankingMin = 8,

        InternetBankingMax = 28,

        SmsMin = 6,

        SmsMax = 21,

        Telephone = 6
    }
}
