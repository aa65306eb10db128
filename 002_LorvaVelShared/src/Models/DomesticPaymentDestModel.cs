namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The domestic-payment destination handed to the domestic and Bakong transfer screens under
    /// navigation key "27" (NavigationParamConstants.DomesticPaymentDestModelList).
    /// </summary>
    public class DomesticPaymentDestModel
    {
    }
}
