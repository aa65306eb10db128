namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    /// <summary>
    /// Screen state of BillPaymentMerchantList (absent from the tree): the billers of the chosen
    /// category, as BillPaymentListViewModel holds them, and whether the search found none.
    /// </summary>
    public class BillPaymentMerchantListViewModel : BillPaymentListViewModel
    {
        bool _serviceProviderNotFound;
        public bool ServiceProviderNotFound { get => _serviceProviderNotFound; set => SetProperty(ref _serviceProviderNotFound, value); }
    }
}
