/*
 * Password channels: Email 1, SMS 2, EmailAndSMS 3; zero is unnamed.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum Secure3DPassword
    {
        Email = 1,

        SMS,

        EmailAndSMS
    }
}
