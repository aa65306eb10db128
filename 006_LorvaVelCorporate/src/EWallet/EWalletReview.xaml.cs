/*
 * Hosts an e-wallet review page: the injected view model gets a reference to the page and becomes
 * its binding context, each navigation re-applies the status bar colour, and the button moves on
 * to the success route.
 */
using LorvaVel.Corporate.ViewModel.EWallet;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.EWallet;

public partial class EWalletReview : ContentPage, IQueryAttributable
{
    private readonly EWalletReviewViewModel vm;
    #region Constructors
    public EWalletReview(EWalletReviewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    #endregion Constructors

    #region IQueryAttributable Implementation

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag is stored on the view model, so the one-time setup runs once per view model
        // instance rather than once per navigation.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }
        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing dictionary key or a failed cast is swallowed, leaving the bar's current
            // colour unchanged.
            statusBar.StatusBarColor = (Color)Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
    #endregion IQueryAttributable Implementation
    #region InitializeUIElement

    public void InitializeUIElement()
    {
        
    }

    #endregion InitializeUIElement

    private void Button_Clicked(object sender, EventArgs e)
    {
        Dictionary<string, object> data = new();
        // Nothing happens when DrarariaUtilityImpl is null, and the returned task is not awaited.
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("EWalletSuccess", data);
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }
}
