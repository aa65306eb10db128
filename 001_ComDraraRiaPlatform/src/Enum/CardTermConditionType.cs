/*
 * Card terms and conditions kinds, General (1) and DepositIncome (2).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CardTermConditionType
    {
        General = 1,
        DepositIncome = 2
    }

}
