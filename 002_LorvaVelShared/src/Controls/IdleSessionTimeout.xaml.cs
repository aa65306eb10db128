/*
 * Modal page telling the user the session timed out from inactivity; back presses are swallowed,
 * so its button is the only exit, which clears the popup flag, sends CheckForBiometric and pops
 * the shell's modal stack.
 */
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Shared.Controls;

public partial class IdleSessionTimeout : ContentPage, ISessionExpiration
{
    public IdleSessionTimeout()
    {
        InitializeComponent();

        // Below 60 seconds the seconds text is shown; otherwise minutes, e.g. 300 seconds shows 5.
        if (AppUtility.IdleSessionTimeoutInSeconds < 60)
        {
            lblMessage.Text = string.Format(BankFlexResx.lbl_idle_session_timeout_seconds, AppUtility.IdleSessionTimeoutInSeconds);
        }
        else
        {
            lblMessage.Text = string.Format(BankFlexResx.lbl_idle_session_timeout, (AppUtility.IdleSessionTimeoutInSeconds / 60));
        }
    }

    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        AppUtility.IsSessionExpiredPopupOpned = false;
        MessagingCenter.Send((ISessionExpiration)this, "CheckForBiometric");
        ((NavigableElement)AppUtility.AppShell).Navigation.PopModalAsync();
    }
}
