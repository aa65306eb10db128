using LorvaVel.Corporate.ViewModel.Welcome;

namespace LorvaVel.Corporate.Views.Welcome;

/// <summary>Absent from the tree and opened by nothing (route WelcomeOne); it shows WelcomeOneViewModel's header.</summary>
public partial class WelcomeOne : ContentPage
{
    public WelcomeOne(WelcomeOneViewModel vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
