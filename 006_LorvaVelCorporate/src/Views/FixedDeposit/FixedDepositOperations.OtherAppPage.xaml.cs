/*
 * Backs the fixed deposit operations page. The constructor builds the page's view and its view
 * model. Data is loaded through InitializeData each time the page appears and again when the user
 * pulls to refresh. A "More" button opens a fixed-size options popup over the page. Every handler
 * logs its entry and any failure through Logger with className.
 */
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.Logging;
using FixedDepositOperationsPopup = LorvaVel.Corporate.Views.FixedDeposit.Popup.FixedDepositOperationsPopup;
 
namespace LorvaVel.Corporate.Views.FixedDeposit;
 
public partial class FixedDepositOperations : ContentPage, IQueryAttributable
{

    #region Constructor

    public FixedDepositOperations()
    {
        // Failures are logged and not rethrown, so if InitializeComponent throws, _viewModel is
        // never assigned.
        try
        {
            Logger.Debug("FixedDepositOperations", "FixedDepositOperations >> FixedDepositOperations >> Page Load.", className);
            InitializeComponent();
            _viewModel = new FixedDepositOperationsViewModel();
        }
        catch (Exception e)
        {
            Logger.Error("FixedDepositOperations", "FixedDepositOperations >> FixedDepositOperations >> " + e.ToString(), className);
        }
    }

    #endregion

    #region  Overriden statements

    protected override async void OnAppearing()
    {
        Logger.Debug("FixedDepositOperations", "FixedDepositOperations >> OnAppearing >> onappearing Called.", className);
        base.OnAppearing();
        // Waits 70 ms after the base call before loading data, and the load is awaited inside an
        // async void override.
        await Task.Delay(70);
        await InitializeData();
    }

    #endregion

    #region Events

    private async void btnMore_Clicked(object sender, EventArgs e)
    {
        try
        {
            Logger.Debug("FixedDepositOperations", "btnMore_Clicked >> btnMore_Clicked >> Entered into loanInformationsRefreshView_Refreshing.", className);
            await Task.Delay(70);
            FixedDepositOperationsPopup fDDetailsPopup = new FixedDepositOperationsPopup();
            fDDetailsPopup.PageFrom = fDDetailsPopup.Handler;
            fDDetailsPopup.Size = new Size(400, 280);
            // The overlay is transparent and a tap outside does not close the popup, so it has to
            // be closed from inside itself.
            var result = await this.ShowPopupAsync(fDDetailsPopup, options: new PopupOptions() { PageOverlayColor = Colors.Transparent, CanBeDismissedByTappingOutsideOfPopup = false, Shadow = null, });
        }
        catch (Exception exception)
        {
            Logger.Error("FixedDepositOperations", "btnMore_Clicked >> btnMore_Clicked >> " + exception.ToString(), className);
        }
    }

    private async void loanInformationsRefreshView_Refreshing(object sender, EventArgs e)
    {
        try
        {
            Logger.Debug("FixedDepositOperations", "loanInformationsRefreshView_Refreshing >> loanInformationsRefreshView_Refreshing >> Entered into loanInformationsRefreshView_Refreshing.", className);
            await Task.Delay(70);

            await InitializeData();

            // The flag is cleared only after InitializeData returns, so the refresh indicator
            // stays visible for the whole reload.
            loanInformationsRefreshView.IsRefreshing = false;
        }
        catch (Exception exception)
        {
            Logger.Error("FixedDepositOperations", "loanInformationsRefreshView_Refreshing >> loanInformationsRefreshView_Refreshing >> " + exception.ToString(), className);
        }
    }
    #endregion
}
