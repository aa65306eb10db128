/*
 * Handles taps on the More page's account tiles and menu items, and routes each one to a screen or
 * service by its FrameID. The selection handler and the tap handler both pass the event through
 * EventDebouncer first. They share the _isMenuTapped flag so that only one navigation starts at a
 * time. When the user is not logged in, the tapped tile is stored in
 * AppUtility.ServiceRequestedBeforeActualLogOn and PIN verification begins. That PIN screen's
 * callback, PerformNavigation, then runs the logon in the background. The favourites tile fetches
 * its list through GetFavoriteList, which hands the rows to NativeMBGetFavoriteListResult to open
 * the list screen.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
 

namespace LorvaVel.Corporate.Views;

public partial class More : ContentPage, IQueryAttributable
{  
    /// <summary>
    /// Shows the loader and sends one parameter dictionary, with Type under key "1284", to the
    /// favourites service. The rows it gets back go to NativeMBGetFavoriteListResult, and that
    /// method hides the loader.
    /// </summary>
    private async void GetFavoriteList(string Type = "TRANSFER")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> lstInputParams = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> inputParams = new Dictionary<string, string>();
        inputParams.Add("1017", "62");
        inputParams.Add("1284", Type);
        lstInputParams.Add(inputParams);

        var rsList = await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(lstInputParams);
        NativeMBGetFavoriteListResult(rsList);
    }
    /// <summary>
    /// Both branches open the favourite list in "TRANSFER" mode with the same rows. The only thing
    /// that differs is blnHasError, so the pushed screen decides how an error response is shown.
    /// </summary>
    public void NativeMBGetFavoriteListResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> vwModelObj = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();

        bool blnHasError = global::LorvaVel.Corporate.Common.Utility.CheckForException(vwModelObj);
        if (blnHasError)
        {
            AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, vwModelObj, blnHasError);
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, vwModelObj, blnHasError);
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    private void accountsCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // When ShouldBounce returns false, the tap is dropped. The selection is cleared so the
        // same tile can fire SelectionChanged again.
        if (!EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString()))
        {
            accountsCollection.SelectedItem = null;
            return;
        }

        // Only a BoxImageModel with a non-empty FrameID that vm reports as functional is
        // dispatched. Any other selection just falls through to the clearing at the end.
        var bim = e.CurrentSelection.FirstOrDefault() as BoxImageModel;
        if (bim != null && !string.IsNullOrEmpty(bim.FrameID) && vm.IsMenuFunctional(bim.FrameID))
        {
            switch (bim.FrameID)
            {
                case "1957": 
                    // Setting _isMenuTapped makes the menu tap handler return early. If the user
                    // is logged in but the flag is already set, neither branch runs and the tap
                    // does nothing.
                    if (AppUtility.IsUserLoggedIn && !_isMenuTapped)
                    {
                        _isMenuTapped = true;
                        // Saves the home-page app property before pushing the account summary.
                        // .Result waits synchronously for the database handle.
                        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
                        AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(data);
                        AppUtility.BankflexUtilityImpl?.HideLoader();
                    }
                    else if (!AppUtility.IsUserLoggedIn)
                    {
                        // Stores the tile so the requested function can be resumed once logon
                        // completes.
                        AppUtility.ServiceRequestedBeforeActualLogOn = new SelectedMenuModel { MenuFrame = bim };
                        InitiateLogon();
                    }
                    break;
                case "1962": //PHYSICAL CARD
                    // The work is marshalled onto the main thread because it navigates or starts
                    // PIN verification.
                    MainThread.BeginInvokeOnMainThread(async () => {
                        if (AppUtility.IsUserLoggedIn)
                        {
                            AppUtility.BankflexUtilityImpl.NavigateToAsync("PhysicalCard");
                        }
                        else
                        {
                            AppUtility.ServiceRequestedBeforeActualLogOn = new SelectedMenuModel { MenuFrame = bim };
                            InitiateLogon();
                        }
                    });
                    break; 
                case "1965":
                    MainThread.BeginInvokeOnMainThread(async () => {
                        if (AppUtility.IsUserLoggedIn)
                        {
                            GetFavoriteList("TRANSFER");
                        }
                        else
                        {
                            AppUtility.ServiceRequestedBeforeActualLogOn = new SelectedMenuModel { MenuFrame = bim };
                            InitiateLogon();
                        }
                    });
                    break;

            }

        } 

        // Runs after every dispatch, so a tile can be selected again later.
        accountsCollection.SelectedItem = null;
    }

    private void InitiateLogon()
    {
        // Passes PerformNavigation as the callback the PIN screen calls with the entered OTP.
        AppUtility.BankflexUtilityImpl?.NavigateToPinVerification(PerformNavigation);
    }

    private void PerformNavigation(string otp, string authenticationType, Action onError)
    {
        // Sets the flag and shows the loader, then starts logon with the OTP on the thread pool
        // without awaiting it. The loader stays visible until other code hides it.
        invokingLogonAgain = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        Task.Run(async () =>
        {
            await LorvaVel.Corporate.Common.Utility.InvokeLogonWithPopulatedValues(otp);
        });
    } 

    private void accountsCollection_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    { 
    }

    private void privilegeCollection_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    { 
    }

    private void MenuItemTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The lock serializes taps. The _isMenuTapped check inside it rejects taps while a
        // navigation is already in progress.
        lock (synclockObject)
        {
            if (_isMenuTapped)
            {
                return;
            }
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            try
            {
                AppUtility.LoggingInfo("More-MenuItemTapGestureRecognizer_Tapped...1", TAG);


                if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
                {
                    accountsCollection.SelectedItem = null;
                    return;
                }
                 
                AppUtility.LoggingInfo("More-MenuItemTapGestureRecognizer_Tapped...2", TAG);
                if (sender is StackLayout menuItem)
                {
                    // Get the binding context  
                    if (menuItem.BindingContext is BoxImageModel bim && !string.IsNullOrEmpty(bim.FrameID) && vm.IsMenuFunctional(bim.FrameID) && !_isMenuTapped)
                    {
                        _isMenuTapped = true;
                        
                        // Navigates at once when the function needs no authentication or none is
                        // pending. Otherwise it registers NavigateToFunction to run after
                        // authentication and returns with _isMenuTapped still true, so the loader
                        // stays up and further taps are ignored.
                        if(vm.IsAuthenticationNotRequiredBeforeInvoke(bim.FrameID) || !AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
                        {
                            NavigateToFunction(bim.FrameID);
                        }
                        else
                        {
                            AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(NavigateToFunction, bim.FrameID);
                            _isPostAuthenticationFunctionInvoked = false;
                            return;
                        }
                        
                    }
                }
                AppUtility.LoggingInfo("Home-MenuItemTapGestureRecognizer_Tapped...4", TAG);
            }
            finally
            {
                // Hides the loader only when no navigation started, for example after a debounce
                // rejection. Once _isMenuTapped is set, the target page or the post-authentication
                // flow is left to hide it.
                if(!_isMenuTapped)
                    AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
    }
}
