/*
 * TM reason codes in two bands. The 15xx values give why a transaction went online or was flagged;
 * the 40xx values cover cancellations, failures and timeouts.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum TMMessageReasonCode
    {
        TerminalRandomSelection = 1503,
        OnlineForcedByCardAcceptor = 1506,
        OnlineForcedByTerminal = 1508,
        OnlineForcedByCardIssuer = 1509,
        OverFloorLimit = 1510,
        SuspiciousMerchant = 1511,
        /// <summary>
        /// The 40xx values skip 4005, 4008 to 4012 and 4014 to 4019, so casting those numbers gives
        /// unnamed values.
        /// </summary>
        CustomerCancellation = 4000,
        UnspecifiedNoActionTaken = 4001,
        SuspectedMalfunction = 4002,
        FormatErrorNoActionTaken = 4003,
        CompletedPartially = 4004,
        ResponseReceivedTooLate = 4006,
        CardAacceptorDeviceUnableToCompleteTransaction = 4007,
        UnableToDeliverMessageToPointOfService = 4013,
        InvalidResponseNoActionTaken = 4020,
        TimeOutWaitingForResponse = 4021
    }
}
