/*
 * Data holder for one merchant's amount limits: minimum and maximum as strings, a currency, and a
 * per-currency message string.
 */
namespace LorvaVel.Corporate.Models
{
    public class BillPaymentMerchantFieldValidationListModel
    {
        public int MerchantId
        {
            get;
            set;
        }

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

        public string Currency
        {
            get;
            set;
        }

        public string amountRangeValidationMsgCurr
        {
            get;
            set;
        }


    }
}
