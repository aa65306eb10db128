/*
 * When deposit interest is paid; values start at 1, so 0 is unnamed.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum FixedDepositInterestOption
    {
        InterestAtMaturity = 1,
        MonthlyInterest = 2
    }
}
