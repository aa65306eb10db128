/*
 * Plain data holder for one merchant in a bill payment list. It holds an integer ID, code and
 * category, a name, and an image for binding. Its string settings cover status, currency, account,
 * prefixes, amount limits and amount options.
 */
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Models
{
    public class BillPaymentMerchantListModel
    {

        public int MerchantId
        {
            get;
            set;
        }

        /// <summary>
        /// MerchantCode is an int here but a string in BillPaymentMerchantFieldListModel, so moving
        /// it between the two needs a conversion.
        /// </summary>
        public int MerchantCode
        {
            get;
            set;
        }

        public int MerchantCatagoryId
        {
            get;
            set;
        }

        public string MerchantName
        {
            get;
            set;
        }

        public ImageSource MerchantImage
        {
            get;
            set;
        }
        public string Status
        {
            get;
            set;
        }
        public string NickName
        {
            get;
            set;
        }
        /// <summary>
        /// IsPayGo, PreFilled and UserAmountAllowed are strings rather than bools, so any test of
        /// them is a text comparison.
        /// </summary>
        public string IsPayGo
        {
            get;
            set;
        }
        public string TransactionCurrency
        {
            get;
            set;
        }
        public string MerchantAccountNumber
        {
            get;
            set;
        }
        public string InvoicePrefix
        {
            get;
            set;
        }
        public string PreFilled
        {
            get;
            set;
        }
        public string PrefixLength
        {
            get;
            set;
        }
        /// <summary>
        /// MinAmount and MaxAmount are unparsed strings, and comparing them as text would rank
        /// "100" below "20".
        /// </summary>
        public string MinAmount
        {
            get;
            set;
        }
        public string MaxAmount
        {
            get;
            set;
        }
        public string PreDefinedAmount
        {
            get;
            set;
        }
        public string TransactionName
        {
            get;
            set;
        }
        public string UserAmountAllowed
        {
            get;
            set;
        }

        public string BillerProp
        {
            get;
            set;
        }

        
    }
}
