/*
 * Corporate channel limit scopes, per transaction (0, the default) or daily (1).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CorporateChannelLimitType
    {
        TXN = 0, // Transaction
        DAILY = 1
    }
}
