/*
 * Letter codes 1 to 3, sharing FixedDepositMaturityOption's numbers, so a cast pairs them in
 * order.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum FixedDepositMaturityOptionAbbreviation
    {
        N = 1,
        I = 2,
        P = 3
    }
}
