using LorvaVel.Corporate.ViewModel.TopUp;

namespace LorvaVel.Corporate.Views.TopUp;

/// <summary>Absent from the tree and opened by nothing (route TopUpOther); it shows VMTopupOther's number entry.</summary>
public partial class TopUpOther : ContentPage
{
    public TopUpOther(VMTopupOther vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
