namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The domestic-payment destination handed to the domestic and Bakong transfer screens under
    /// navigation key "27" (NavigationParamConstants.DomesticPaymentDestModelList): the bank chosen
    /// on the destination step (BakongTransferDestination).
    /// </summary>
    public class DomesticPaymentDestModel
    {
        public string BankName { get; set; }
        public string BankCode { get; set; }
        public string SwiftBic { get; set; }
    }
}
