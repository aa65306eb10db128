/*
 * Fields of one payment between two accounts, all held as strings, the amount included.
 */
namespace LorvaVel.Corporate.Models
{
	public class PaymentListModel
	{
		public string SrcAccountNumber { get; set; }

		public string DestAccountNumber { get; set; }

		public string DestAccountName { get; set; }

		public string Amount { get; set; }

		public string Note { get; set; }

		public string PromoCode { get; set; }

	}
}
