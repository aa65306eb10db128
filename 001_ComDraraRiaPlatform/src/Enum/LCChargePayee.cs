/*
 * Who bears LC charges: Applicant 0, Beneficiary 1, Split 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LCChargePayee
    {
        Applicant,

        Beneficiary,

        Split
    }
}
