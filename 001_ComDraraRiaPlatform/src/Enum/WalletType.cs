/*
 * Wallet providers numbered 1 to 3, PayGo first; zero matches none.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum WalletType
    {
        PayGo = 1,
        SmartLuy = 2,
        PiPay = 3
    }
}
