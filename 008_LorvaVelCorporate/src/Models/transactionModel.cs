/*
 * Data for one transaction row and its details screen: icon, text, styles and colors for display,
 * plus the raw account, party, beneficiary and status fields. OperationalTransactionList groups
 * these rows. AMOUNTFORDISPLAY is the only property with logic: its setter adds a sign based on
 * IS_BLOCKED and IS_CREDITED as they stand when it runs.
 */
using Color = Microsoft.Maui.Graphics.Color;
using ImageSource = Microsoft.Maui.Controls.ImageSource;
using Style = Microsoft.Maui.Controls.Style;
namespace LorvaVel.Corporate.Models
{
    public class transactionModel
    {
        /// <summary>
        /// Holds the signed text that AMOUNTFORDISPLAY returns; only that setter assigns it.
        /// </summary>
        private string _amountforDisplay;
        #region AccountDetailsModal
        public int order { get; set; }

        public string iconTxn { get; set; }

        public ImageSource ICON { get; set; }

        public Color ICON_COLOR { get; set; }

        public string BOLDTEXT { get; set; }

        public string DATE { get; set; }

        public string AMOUNT { get; set; }

        public string CURRENCY { get; set; }

        public Style MONEY_STYLE { get; set; }

        public Style CURRENCY_STYLE { get; set; }

        public string VENDOR { get; set; }

        public string CARD_NUMBER { get; set; }

        public bool IS_MAIN_ACCOUNT { get; set; }

        /// <summary>
        /// True when the transaction was made in this app (a transfer it sent), so it can be
        /// repeated or refunded from its details.
        /// </summary>
        public bool IsInBankFlex { get; set; }

        public string TRANSACTION_DATE { get; set; }

        public string ACCOUNT_NUMBER { get; set; }

        public string ACCOUNT_NAME { get; set; }

        public string SERVICE_DESCRIPTION { get; set; }

        public string DEPOSIT_PRODUCT_ID { get; set; }

        public string CONTRA_PARTY_NAME { get; set; }

        public string OTHER_PARTY { get; set; }

        public string CONTRA_PARTY_ACCOUNT { get; set; }

        public string TRANSACTION_TYPE { get; set; }

        /// <summary>
        /// Picks "+" over "-" in AMOUNTFORDISPLAY for rows that are not blocked.
        /// </summary>
        public bool IS_CREDITED { get; set; }

        public string STATUS { get; set; }

        public string TRANSACTION_CODE { get; set; }

        public string CREATE_DATE { get; set; }

        public string ServiceDescription { get; set; }

        public string Details1 { get; set; }

        public string Details2 { get; set; }

        public string Details3 { get; set; }

        public string ORIGINAL_AMOUNT { get; set; }

        public string ORIGINAL_CURRENCY { get; set; }

        public string TRANSACTION_ID { get; set; }

        public string REMARKS { get; set; }

        /// <summary>
        /// Read by the AMOUNTFORDISPLAY setter. Set this and IS_CREDITED before the amount, because
        /// changing them later does not redo the sign.
        /// </summary>
        public bool IS_BLOCKED { get; set; }

        /// <summary>
        /// Blocked amounts keep the given text unchanged. Otherwise credited rows get "+" and all
        /// others get "-": "25.00" becomes "+25.00" when credited and "-25.00" when not. The sign
        /// is added without checking the text, so "-5" becomes "--5", and null becomes "+" or "-"
        /// because string.Format writes null as empty. In an object initializer, the setter sees
        /// only the flags assigned earlier in that initializer.
        /// </summary>
        public string AMOUNTFORDISPLAY
        {
            get { return _amountforDisplay; }
            set
            {
                if (!IS_BLOCKED)
                {
                    if (IS_CREDITED)
                    {
                        _amountforDisplay = string.Format("{0}{1}", "+", value);
                    }
                    else
                    {
                        _amountforDisplay = string.Format("{0}{1}", "-", value);
                    }
                }
                else
                {
                    _amountforDisplay = value;
                }
            }
        }

        public bool IsInDraraRia { get; set; }

        public string BENEFICIARY_ACCOUNT_NUMBER { get; set; }

        public string BENEFICIARY_NAME { get; set; }

        public string BENEFICIARY_BANK_NAME { get; set; }

        public string BENEFICIARY_BANK_SWIFT_BIC { get; set; }

        public string PAYMENT_PURPOSE { get; set; }

        public string NARRATION { get; set; }

        public string CHARGE_PAYER { get; set; }

        public string SOURCE_ACCOUNT_NUMBER { get; set; }

        public string SOURCE_ACCOUNT_NAME { get; set; }

        public string INSTRUCTION_TYPE { get; set; }

        public bool IS_APPLICABLE { get; set; }

        /// <summary>
        /// Held as text like the other date fields here; no parsing happens in this class.
        /// </summary>
        public string txn_value_datetime { get; set; }

        #endregion
    }
}
