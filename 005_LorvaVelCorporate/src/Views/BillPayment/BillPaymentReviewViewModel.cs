using LorvaVel.Corporate.ViewModel.eWallet;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    /// <summary>
    /// Screen state of BillPaymentReview (absent from the tree): the payment review of
    /// VMWalletReview, with the bill's own fields.
    /// </summary>
    public class BillPaymentReviewViewModel : VMWalletReview
    {
        string _confirmationHeaderLabel;
        public string ConfirmationHeaderLabel { get => _confirmationHeaderLabel; set => SetProperty(ref _confirmationHeaderLabel, value); }
        public string DebitAmount { get; set; }
        public string InvoiceID { get; set; }
        public Dictionary<string, object> PaymentBundles { get; set; }
        public string PaymentType { get; set; }
        public string TagImage { get; set; }
        public string TransferFee { get; set; }
    }
}
