/*
 * Data holder for one input prefix with its minimum and maximum lengths, which are kept as strings
 * that callers must parse.
 */
namespace LorvaVel.Corporate.Models
{
    public class BillPaymentMerchantFieldInputPrefixListModel
    {

        public string Prefix
        {
            get;
            set;
        }

        public string MaxLength
        {
            get;
            set;
        }

        public string MinLength
        {
            get;
            set;
        }

    }
}
