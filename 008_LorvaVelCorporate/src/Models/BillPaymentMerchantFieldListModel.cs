/*
 * Describes one input field of a merchant's payment form: its identity and caption text, ordering,
 * validation rules, amount options, and the merchant's code, account and currency. Most values are
 * strings that the model never parses, including the lengths and sequences. Behaviour flags such
 * as IsRequired and IsAmountField are booleans that default to false. The collections stay null
 * until they are assigned.
 */
using System.Collections.Generic;

namespace LorvaVel.Corporate.Models
{
    public class BillPaymentMerchantFieldListModel
    {
        public int MerchantId
        {
            get;
            set;
        }

        public string ColumnName
        {
            get;
            set;
        }

        public string ColumnValue
        {
            get;
            set;
        }

        public string TransferCommission
        {
            get;
            set;
        }

        /// <summary>
        /// ColumnSequence and FieldSequence are separate strings, and ordering them as text would
        /// put "10" before "9" unless they are parsed first.
        /// </summary>
        public string ColumnSequence
        {
            get;
            set;
        }

        public string ValidationType
        {
            get;
            set;
        }

        public string MinLength
        {
            get;
            set;
        }

        public string MaxLength
        {
            get;
            set;
        }

        /// <summary>
        /// IsInvoiceField is a string, unlike the boolean Is flags below, so testing it needs a
        /// string comparison.
        /// </summary>
        public string IsInvoiceField
        {
            get;
            set;
        }

        public string FieldName
        {
            get;
            set;
        }

        public string NameAttribute
        {
            get;
            set;
        }

        public string FieldCaption
        {
            get;
            set;
        }

        public string PlaceholderText
        {
            get;
            set;
        }

        public bool IsRequired
        {
            get;
            set;
        }

        public string RequiredFieldMsg
        {
            get;
            set;
        }

        public string amountRangeValidationMsg
        {
            get;
            set;
        }

        /// <summary>
        /// The string ispredefinedAmount and the list predefinedAmountList are set independently,
        /// and neither updates the other.
        /// </summary>
        public string ispredefinedAmount
        {
            get;
            set;
        }
        /// <summary>
        /// These type flags are independent booleans, and nothing here stops more than one from
        /// being true at once.
        /// </summary>
        public bool IsAmountField
        {
            get;
            set;
        }

        public bool IsNumericField
        {
            get;
            set;
        }

        public bool IsAlphanumeric
        {
            get;
            set;
        }

        public bool IsNumericWithPrefixField
        {
            get;
            set;
        }

        public bool IsNoneField
        {
            get;
            set;
        }

        public string MerchantCode
        {
            get;
            set;
        }

        public string MerchantAccountNumber
        {
            get;
            set;
        }

        public string MerchantPrefix
        {
            get;
            set;
        }

        public string TransactionCurrency
        {
            get;
            set;
        }

        public string FieldSequence
        {
            get;
            set;
        }


        public IEnumerable<string> predefinedAmountList
        {
            get;
            set;
        }

        /// <summary>
        /// Each entry carries its own prefix with string minimum and maximum lengths.
        /// </summary>
        public IList<BillPaymentMerchantFieldInputPrefixListModel> InputPrefixList { get; set; }

        public string[] PrefixLengthArray { get; set; }

        public string Useramtallowed
        {
            get; set;
        }

        public string InvoiceValidation
        {
            get; set;
        }
    }
}
