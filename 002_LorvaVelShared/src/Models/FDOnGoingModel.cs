namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The figures of a running fixed deposit, as display strings, that PushOpenFDOnGoing hands
    /// to the FDOnGoing screen.
    /// </summary>
    public class FDOnGoingModel
    {
        public string Amount { get; set; }
        public string WithHTax { get; set; }
        public string TotalATax { get; set; }
        public string DepositFrom { get; set; }
        public string DepositTerm { get; set; }
        public string IntRate { get; set; }
        public string MaturityOpt { get; set; }
        public string IntAfterTax { get; set; }
        public string MatureAmount { get; set; }
        public string MatureDate { get; set; }
        public string DepositDate { get; set; }
        public string CustomerName { get; set; }
    }
}
