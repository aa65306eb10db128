/*
 * Currency exchange directions Buy, Sell and Convert, numbered 1 to 3.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CurrencyExchangeType
    {
        Buy = 1,
        Sell = 2,
        Convert = 3
    }
}
