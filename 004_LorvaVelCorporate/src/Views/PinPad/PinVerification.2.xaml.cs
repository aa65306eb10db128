using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Shared.Contracts;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.PinPad;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PinVerification : ContentPage, IQueryAttributable, ISessionExpiration
{
    //Step 2 : Define a TAG (Tag will be class name)
    static readonly string TAG = typeof(PinVerification).Name;
    public PinVerification()
    {
        InitializeComponent();
        // Must run after InitializeComponent, since PinTemplate1 is created by the XAML and is
        // only set once InitializeComponent has run.
        InitializeUiValue();
    }

    private void InitializeUiValue()
    {
        viewModel.PinTemplate = PinTemplate1;
        // The view model starts with resend enabled.
        viewModel.isResend = true;
    }
}
