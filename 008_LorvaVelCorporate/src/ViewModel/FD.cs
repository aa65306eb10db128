/*
 * Holds deposit details and schedule rows as plain data objects with no behaviour of their own.
 * StandardFD carries one deposit's amounts, dates, rates, tax figures and rollover choice. The
 * transaction class carries one dated row of principal, interest, payment and balance. Neither
 * type refers to the other.
 */
namespace LorvaVel.Corporate.ViewModel
{
    public class StandardFD
    {
        public string Term { get; set; }
        /// <summary>
        /// Matured is the only non-string member; as a bool it defaults to false, so a deposit
        /// reads as not matured unless set.
        /// </summary>
        public bool Matured { get; set; }
        public string MatureDate { get; set; }
        /// <summary>
        /// Amounts, dates and rates here are strings, so callers parse or format them; nothing here
        /// validates them.
        /// </summary>
        public string fdAmount { get; set; }
        public string Currency { get; set; }
        
        public string Alias { get; set; }
        
        public string interestAmount { get; set; }
        public string accountNumber { get; set; }
        public string CurrentBalance { get; set; }
        public string AccountType { get; set; }
        
        public string withHTax { get; set; }
        public string TotalATax { get; set; }
        public string availableBalance { get; set; }
        
        public string openDate { get; set; }
        public string StartDate { get; set; }
        public string intrestRate { get; set; }
        public string repaymentAccount { get; set; }
        public string depositProductId { get; set; }
        public string maturityAmount { get; set; }
        public string rollOverOption { get; set; }
        public string taxAmount { get; set; }
        public string interestAfterTax { get; set; }
        public string interestAtMaturity { get; set; }
        public string totalInterest { get; set; }
    }
    /// <summary>
    /// Each instance is one schedule row; Currency is stored on every row, not taken from
    /// StandardFD.
    /// </summary>
    public class transaction
    {
        public string Paymentdate { get; set; }
        public string Principal { get; set; }
        public string Interest { get; set; }
        public string Payment { get; set; }
        public string Balance { get; set; }
        public string Currency { get; set; }
    }
}
