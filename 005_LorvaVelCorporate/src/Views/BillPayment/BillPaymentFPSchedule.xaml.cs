using LorvaVel.Corporate.ViewModel.BillPayment;

namespace LorvaVel.Corporate.Views.BillPayment;

/// <summary>Absent from the tree: BillPaymentList's future-payment-schedule category opens it (route BillPaymentFPSchedule); it shows its view model's schedule.</summary>
public partial class BillPaymentFPSchedule : ContentPage
{
    public BillPaymentFPSchedule(BillPaymentFPScheduleViewModel vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
