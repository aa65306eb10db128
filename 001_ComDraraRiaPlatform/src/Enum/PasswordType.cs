/*
 * Password character sets numbered 1 to 4, from Digits to All.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PasswordType
    {
        Digits = 1,
        Alphabets = 2,
        AlphaNumeric = 3,
        All = 4,
    }
}
