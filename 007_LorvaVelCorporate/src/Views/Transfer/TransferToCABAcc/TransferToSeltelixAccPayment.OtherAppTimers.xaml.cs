/*
 * Payment page code that, when the page leaves view, closes any visible busy overlay and detaches
 * its OTPtime_Elapsed handler from the two timers shared through TheLive.I, then clears both
 * shared references.
 */
using CommunityToolkit.Maui.Views;



using LorvaVel.Base;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Views;
namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Payment : ContentPage, IQueryAttributable
{
	public Payment()
	{
		InitializeComponent();
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        if (BusyBoard.IsVisible == true) { ExitBusyBoard(); }

        // The handler is removed before the reference is cleared, so a timer still held elsewhere
        // no longer calls back into this page.
        if (TheLive.I.TheTimer != null)
        {
            TheLive.I.TheTimer.Elapsed -= OTPtime_Elapsed;
            TheLive.I.TheTimer = null;
        }

        if (TheLive.I.TheOTPTimer != null)
        {
            TheLive.I.TheOTPTimer.Elapsed -= OTPtime_Elapsed;
            TheLive.I.TheOTPTimer = null;
        }
    }

    private sealed partial class ms
    {
        public ms()
        {
        }
    }
}
