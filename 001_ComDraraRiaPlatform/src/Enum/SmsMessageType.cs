/*
 * SMS audiences: Administrative is 0 and the default, Client is 1.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum SmsMessageType
    {
        Administrative = 0,
        Client = 1
    }
}
