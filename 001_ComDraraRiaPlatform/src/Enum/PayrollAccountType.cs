/*
 * Payroll account kinds: AccountNumber 0 as the default, AccountCategory 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PayrollAccountType
    {
        AccountNumber = 0,

        AccountCategory = 1
    }
}
