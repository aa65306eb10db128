using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.Common;
using Microsoft.Maui.Controls;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferOversea01 : ContentPage, IQueryAttributable
{
    public static TransferOversea01ViewModel SharedViewModel { get; set; }
    public static TransferOversea01ViewModel TransferOverseasQ1ViewModel { get; set; }

    public TransferOversea01()
    {
        InitializeComponent();
    }

#if TRANSFEROVERSEA01_OTHER_APP // another app's code (README): its form from TransferMoney01ViewModel, Countries, LocalStorageServices, CommonServices, AppLogger
    /// <summary>
    /// Runs on every appearance, so button state and selections are reset each time the page
    /// returns.
    /// </summary>
    protected async override void OnAppearing()
    {
        try
        {
            base.OnAppearing();
            ( transferModel02vm).IsInputTransparent = false;
            ( transferModel02vm).ButtonColor = Color.FromArgb("#272822");
            ( transferModel02vm).ButtonTextColor = Color.FromArgb("#FFFFFF");

            IsValidForPayee = false;

            LocalStorageServices localStorageServices = new LocalStorageServices();

            CommonServices commonServices= new CommonServices();

            string encFilePath = localStorageServices.ReadFromDBase("CompanyLogoPAth");

            if (!string.IsNullOrEmpty(encFilePath))
            {
                // The stored logo path is passed through LoadMediaToStorageAsync into the cache
                // directory, and the image is bound to the returned location.
                imgXmg.Source = new UriImageSource()
                {
                    Uri = new(await commonServices.LoadMediaToStorageAsync(FileSystem.CacheDirectory, encFilePath))
                };
            }

            transferModel02vm.AccountItemsSource = new System.Collections.ObjectModel.ObservableCollection<PopupDropDownModel>(TransferMoney01ViewModel.SrcAccounts);
            
            // Picks the first account flagged as debit; if none is flagged, the selection is null
            // rather than falling back to the first account.
            transferModel02vm.TransferFromItemSelected = TransferMoney01ViewModel.SrcAccounts.FirstOrDefault(x=> x.IsDebitAccount == true);
            
            // With one source account or none there is nothing to choose, so the dropdown stays
            // closed.
            if (TransferMoney01ViewModel.SrcAccounts.Count <= 1)
            {
                transferModel02vm.IsPopUpDropDownOpen = false;
            }

            transferModel02vm.CountyItemsSource = new ObservableCollection<PopupDropDownModel>(Countries.CountriesCodeLists);

            if (TransferMoney01ViewModel.CountryModel != null)
            {
                // Preselects by matching ModelCode against the remembered country code; no match
                // leaves the selection null.
                transferModel02vm.CountryItemSelected = Countries.CountriesCodeLists.FirstOrDefault(x => x.ModelCode == TransferMoney01ViewModel.CountryModel);
            }
            
            // A single country or none leaves nothing to choose, so input is re-enabled and the
            // dropdown is kept closed.
            if (Countries.CountriesCodeLists.Count <= 1)
            {
                transferModel02vm.IsInputTransparent = false;
                transferModel02vm.IsPopUpDropDownOpen = false;
            }

            transferModel02vm.IsSubMenuVisible = false;
            transferModel02vm.MainMenuType = "";
            // Signed-out users get a fixed 350-unit popup; signed-in users get half the screen
            // height, e.g. 400 on an 800-high screen.
            transferModel02vm.SubMenuPopUpHeight = App.IsUserLoggedIn == false ? 350 : ScreenHeigth / 2;
            transferModel02vm.PopupHeaderText = "Overseas Beneficiary Account";
        }
        catch (Exception ex)
        {
            // The alert is not awaited, so logging runs while it is still shown.
            Microsoft.Maui.Controls.Application.Current.MainPage
                .DisplayAlert("Exception", ex.Message, "Ok");

            AppLogger.Log(ex, new LocalStorageServices().ReadFromDBase(AppConstants.NAME_LastActiveController));
            return;
        }
    }
#endif

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }
}
