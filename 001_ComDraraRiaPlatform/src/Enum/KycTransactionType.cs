/*
 * KYC transaction kinds numbered 1 to 9 and tagged with a Description attribute. As in
 * FundsProvenanceType, 0 is unnamed and an Other entry ends the list at 9.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// KYC transaction type
    /// </summary>
    [Description("KYC transaction type")]
    public enum KycTransactionType
    {
        LocalTransfers = 1,

        TransferToFromCountriesOffShoreAreas = 2,

        CardTransactions = 3,

        CashTransactions = 4,

        TimeDeposits = 5,

        Credits = 6,

        InternationalPayment = 7,

        TransferViaBankFromTransnistria = 8,

        OtherTransactions = 9,
    }
}
