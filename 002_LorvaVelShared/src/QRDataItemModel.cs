namespace LorvaVel.Shared
{
    /// <summary>
    /// The data of an account's payment QR code: the account, and the EMV merchant-presented
    /// fields (payload format, initiation method, country, merchant, currency, CRC).
    /// </summary>
    public class QRDataItemModel
    {
        public string AccountNumber { get; set; }
        public string AccountName { get; set; }
        public string AccountCurrency { get; set; }
        public string BankCode { get; set; }
        public string IsMerchantQR { get; set; }
        public string PAYLOAD_FORMAT_INDICATOR { get; set; }
        public string POINT_OF_INITIATION_METHOD { get; set; }
        public string NATIONAL_PAYMENT_TRANSFER { get; set; }
        public string MERCHANT_CATEGORY_CODE { get; set; }
        public string TRANSACTION_CURRENCY { get; set; }
        public string COUNTRY_CODE { get; set; }
        public string MERCHANT_NAME { get; set; }
        public string MERCHANT_CITY { get; set; }
        public string CRC { get; set; }
    }
}
