namespace LorvaVel.Shared
{
    /// <summary>
    /// A standing order as its detail screen shows it (navigation key "170",
    /// NavigationParamConstants.OrderDetailModel).
    /// </summary>
    public class OrderDetailModel
    {
        public string ReferenceNumber { get; set; }
        public string Amount { get; set; }
        public string RecurringDate { get; set; }
        public string RecurringDay { get; set; }
        public string AccountFrom { get; set; }
        public string AccountTo { get; set; }
        public string ReceiverName { get; set; }
        public string Frequency { get; set; }
        public string StartOn { get; set; }
        public string EndOn { get; set; }
        public string Note { get; set; }
    }
}
