using LorvaVel.Shared;

namespace LorvaVel.Corporate;

/// <summary>
/// The taps of the side menu's rows (LeftDrawer.xaml) for the drawer's own menu actions that no menu id
/// reaches: the e-wallet transfer (SLWalletTrasnferInvoke), the standing orders (SLStandingOrderInvoke), the
/// corporate templates (PaymentTemplateTapGestureRecognizer_Tapped) and the security tips (SecurityTipsList,
/// under the view model's SecurityTipsLabel). Each closes the drawer first, as a menu-id row does.
/// </summary>
public partial class LeftDrawer
{
    private void WalletTransferRow_Tapped(object sender, EventArgs e)
    {
        FlyoutIsPresented = false;
        SLWalletTrasnferInvoke();
    }

    private void StandingOrderRow_Tapped(object sender, EventArgs e)
    {
        FlyoutIsPresented = false;
        SLStandingOrderInvoke();
    }

    private void PaymentTemplateRow_Tapped(object sender, EventArgs e)
    {
        FlyoutIsPresented = false;
        PaymentTemplateTapGestureRecognizer_Tapped(sender, e);
    }

    private void SecurityTipsRow_Tapped(object sender, EventArgs e)
    {
        FlyoutIsPresented = false;
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("SecurityTipsList");
    }
}
