/*
 * Whether and how a user may enter a biller amount, numbered 1 to 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BillerUserAmountAllowedType
    {
        ALLOWED = 1,
        AMOUNTWITHEDIT = 2,
        AMOUNT = 3
    }

}
