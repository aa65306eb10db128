/*
 * Plain data holder for one scheduled bill payment. The merchant category and ID are integers, and
 * every other field, amounts and dates included, is a string.
 */
namespace LorvaVel.Corporate.Models
{
    public class BillPaymentFPScheduleModel
    {
        public int MerchantCategory { get; set; }
        public int MerchantID { get; set; }
        public string ScheduleID { get; set; }
        public string ScheduleTitle { get; set; }
        public string ScheduleAmount { get; set; }
        public string ScheduleCurrency { get; set; }
        /// <summary>
        /// ScheduleDate and ScheduleDateforDisplay are independent strings, so setting one does not
        /// update the other, and nothing here parses either.
        /// </summary>
        public string ScheduleDate { get; set; }
        public string ConsumerNumber { get; set; }
        public string ScheduleDateforDisplay { get; set; }
        public string SourceAccountNumber { get; set; }
        public string Amount { get; set; }
        public string Remarks { get; set; }
        public string RecurringDay { get; set; }
        public string EndDate { get; set; }
        public string Frequency { get; set; }
        public string StartDate { get; set; }
        public string StandingOrderName { get; set; }
    }
}
