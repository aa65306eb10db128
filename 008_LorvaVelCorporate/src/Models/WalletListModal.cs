/*
 * One wallet or biller entry for payments. It mixes display fields, such as the name, nickname and
 * merchant image, with payment rules: prefix and prefix length, minimum, maximum and predefined
 * amounts, and whether the user may enter an amount. Apart from two ints, one bool and one image,
 * every value is a string, amounts and yes-or-no fields included, so readers must parse them.
 */
using ImageSource = Microsoft.Maui.Controls.ImageSource;
namespace LorvaVel.Corporate.Models
{
    public class WalletListModal
    {
        /// <summary>
        /// A string property that shares the alias's name; MerchantImage below is the MAUI
        /// ImageSource type.
        /// </summary>
        public string ImageSource { get; set; }

        public string Name { get; set; }

        public string WalletNumber { get; set; }

        public string BanificiaryName { get; set; }

        public string Prefix { get; set; }

        /// <summary>
        /// MerchantId and MerchantCatagoryId are ints, unlike the string MerchantCode and
        /// MerchantCategory.
        /// </summary>
        public int MerchantId { get; set; }

        public string MerchantCode { get; set; }

        public int MerchantCatagoryId { get; set; }

        public string MerchantName { get; set; }

        public string MerchantNameDisplay { get; set; }

        public string MerchantFieldName { get; set; }

        public ImageSource MerchantImage { get; set; }

        public bool IsInvoiceWithAmountCurrency { get; set; }

        public string Status { get; set; }

        public string NickName { get; set; }

        public string IsPayGo { get; set; }

        public string TransactionCurrency { get; set; }

        public string MerchantAccountNumber { get; set; }

        public string InvoicePrefix { get; set; }

        public string PreFilled { get; set; }

        public string PrefixLength { get; set; }

        public string MinAmount { get; set; }

        public string MaxAmount { get; set; }

        public string PreDefinedAmount { get; set; }

        public string TransactionName { get; set; }

        public string UserAmountAllowed { get; set; }

        public string BillerProp { get; set; }

        public string MerchantCategory { get; set; }

        public string MerchantPrefix { get; set; }

        public string ValidationType { get; set; }
    }
}
