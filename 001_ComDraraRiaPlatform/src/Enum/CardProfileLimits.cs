/*
 * Card limit codes in pairs, one for Visa or MasterCard and one for others; the values are fixed
 * codes between 1002 and 1023, not positions.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CardProfileLimits
    {
        DailyPurchaseLimitsForVisaMasterCard = 1004,
        DailyPurchaseLimitsForOthers = 1022,
        DailyWithdrawalLimitForVisaMasterCard = 1002,
        DailyWithdrawalLimitForOthers = 1023,
        DailyPurchaseAmountLimitForVisaMasterCard = 1003,
        DailyPurchaseAmountLimitForOthers = 1021
    }

}
