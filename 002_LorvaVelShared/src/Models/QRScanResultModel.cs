namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// A scanned payment QR code as App.HandleScannedDictionary reads it: the beneficiary's fields
    /// keyed by their QR tag names (MERCHANT_NAME, WALLET_NUMBER, NATIONAL_PAYMENT_TRANSFER, ...)
    /// and the accounts the payment can be made from.
    /// </summary>
    public class QRScanResultModel
    {
        public BFDictionary<string, string> BeneficiaryDetail { get; set; }

        public IList<BFDictionary<string, string>> ApplicableAccountCollection { get; set; }
    }
}
