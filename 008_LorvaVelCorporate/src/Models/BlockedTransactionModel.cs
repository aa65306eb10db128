/*
 * Data holder for one blocked transaction's party, amount, currency, date, account and remarks,
 * plus Style objects for the amount and currency text.
 */
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Models
{
    public class BlockedTransactionModel
    {
        public string TransactionId { get; set; }
        public string ContraPartyName { get; set; }
        public string Amount { get; set; }
        public string Currency { get; set; }
        public Style MoneyStyle { get; set; }
        public Style CurrencyStyle { get; set; }
        public string TransactionDate { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// A separate display string kept alongside the raw Amount, and neither is derived from the
        /// other here.
        /// </summary>
        public string AmountForDisplay { get; set; }
    }
}
