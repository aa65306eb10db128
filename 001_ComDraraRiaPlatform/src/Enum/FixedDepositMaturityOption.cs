/*
 * Three maturity choices numbered 1 to 3; a default 0 is unnamed.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum FixedDepositMaturityOption
    {
        EndAtMaturity = 1,
        RolloverPrincipalAndInterest = 2,
        RolloverPrincipalOnly = 3,
    }
}
