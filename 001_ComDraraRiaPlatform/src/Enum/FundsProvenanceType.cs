/*
 * Sources of customer funds, numbered 1 to 9 and tagged with a Description attribute that
 * reflection can read. Zero has no name, and OtherSources closes the list at 9.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// KYC Funds Provenance type
    /// </summary>
    [Description("KYC Funds Provenance type")]
    public enum FundsProvenanceType
    {
        LocalTransfers = 1,

        Salary = 2,

        Donations = 3,

        Dividends = 4,

        Loans = 5,

        Bequest = 6,

        FromPreviousTimeDeposits = 7,

        SalesOfAssets = 8,

        OtherSources = 9,
    }
}
