/*
 * Details of one standing-order transfer. Every field is a string, including the amounts, dates
 * and frequency, so any parsing or date math happens wherever they are read.
 */
namespace LorvaVel.Corporate.Models
{
    public class TransferStandingOrderModel
    {
        public string TransferInfo { get; set; }

        public string STANDINGORDERREFERENCENUMBER { get; set; }

        public string TransferType { get; set; }

        public string TransferDate { get; set; }

        public string InstructionID { get; set; }

        public string Amount { get; set; }

        public string Currency { get; set; }

        public string Balance { get; set; }

        public string Charge { get; set; }

        public string CREDIT_ACCOUNT { get; set; }

        public string DEBIT_ACCOUNT_NUMBER { get; set; }

        public string RECEIVER_ACCOUNT_NAME { get; set; }

        /// <summary>
        /// FREQUENCY_BY_MONTH and Frequency, like RECURRING_DATE, END_DATE and Next_DATE, are
        /// separate strings; nothing here derives one from another.
        /// </summary>
        public string FREQUENCY_BY_MONTH { get; set; }

        public string RECURRING_DATE { get; set; }

        public string END_DATE { get; set; }

        public string Frequency { get; set; }

        public string Next_DATE { get; set; }

        public string Description { get; set; }
    }
}
