/*
 * One transfer's inputs: source, destination and its name, amount, remark and promo code, all held
 * as strings.
 */
namespace LorvaVel.Corporate.Models
{
    public class TransferToCABModel
    {
        public string TransferFrom { get; set; }

        public string TransferTo { get; set; }

        public string TransferToName { get; set; }

        public string TransferAmount { get; set; }

        public string TransferRemark { get; set; }

        public string TransferPromoCode { get; set; }
    }
}
