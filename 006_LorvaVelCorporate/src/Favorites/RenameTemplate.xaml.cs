namespace LorvaVel.Corporate.Favorites;

using LorvaVel.Corporate;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

/// <summary>
/// Partial class for the RenameTemplate page, which allows users to rename their payment templates in the application.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RenameTemplate : ContentPage, IQueryAttributable
{
    /// <summary>
    /// ViewModel for the Favorites List, which manages the state and behavior of this page.
    /// </summary>
    FavoritesListViewModel vm;

    /// <summary>
    /// Reference to a content page.
    /// </summary>
    internal ContentPage _page;

    /// <summary>
    /// Represents a list of favorite items.
    /// </summary>
    IList<FavoriteListModel> favlist = null;

    /// <summary>
    /// Initializes a new instance of the RenameTemplate class.
    /// </summary>
    /// <param name="_vm"></param>
    public RenameTemplate(FavoritesListViewModel _vm)
    {
        /// <summary>
        /// Initializes the form
        /// </summary>
        InitializeComponent();
        vm = _vm;

        /// <summary>
        ///  This method is used to prevent safe area insets from being applied to the page, which can be particularly useful for ensuring that the content is displayed correctly on devices with notches or rounded corners.
        /// </summary>
        vm.RemoveSafeAreaInset(this);
        /// <summary>
        /// Set the ContentPage property of the view model to the current page instance, allowing the view model to access and manipulate the UI elements of the page as needed.
        /// </summary>
        vm.ContentPage = this;
        /// <summary>
        /// Sets the binding context of the page to the view model.
        /// </summary>
        BindingContext = vm;
    }

    /// <summary>
    /// Applies query attributes to the view.
    /// </summary>
    /// <param name="query"></param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is set to true in OnNavigatedTo, so the query is read and the header
        // set only until the first navigation completes; later query applications just reset the
        // status bar colour.
        if (vm.IsLoadedFirstTime == false)
        {
            if (query != null)
            {
                // The list is kept only when key "20" holds an IList<FavoriteListModel>; any other
                // value leaves favlist null.
                if (query.ContainsKey("20") && query["20"] is IList<FavoriteListModel>)
                {
                    favlist = query["20"] as IList<FavoriteListModel>;
                }
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Executes when the page is navigated to, hiding the loader the first time the page is shown.
    /// </summary>
    /// <param name="args"></param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The loader is hidden only on the first navigation to this page, together with setting
        // the flag that ApplyQueryAttributes checks.
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }
    
    /// <summary>
    /// Restores the original status bar color when navigating back to the Rename Template page, ensuring consistency in the application's appearance across different pages.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure to look up or cast the colour is swallowed, leaving the status bar
            // colour as it was.
            statusBar.StatusBarColor = (Color)(AppUtility.MergedDictionaries["Colors"]["lipstick"]);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Initializes UI elements based on the selected template type (domestic, overseas, same bank, or rename template).
    /// </summary>
    public void InitializeUIElement()
    {
       string appearFrom = "fromRenameTemplate";

        /// <summary>
        /// Depending on the template type, it sets the header text to the appropriate favorite category (domestic, overseas, or same bank).
        /// </summary>
        if (string.IsNullOrEmpty(appearFrom))
        {
            /// <summary>
            /// Sets the header text to "Payment Templates" when no template type is given.
            /// </summary>
            vm.HeaderText = BankFlexResx.label_Payment_Templates;
        }
        if (appearFrom == "fromDomestic")
        {
            /// <summary>
            /// Sets the header text to "Domestic" for the "fromDomestic" template type.
            /// </summary>
            vm.HeaderText = BankFlexResx.label_favorites_domestic;
        }
        if (appearFrom == "fromOverseas")
        {
            /// <summary>
            ///   Sets the header text to "Overseas" for the "fromOverseas" template type.
            /// </summary>
            vm.HeaderText = BankFlexResx.label_favorites_overseas;
        }
        if (appearFrom == "FromSameBank")
        {
            /// <summary>
            ///   Sets the header text to "Same Bank" for the "FromSameBank" template type.
            /// </summary>
            vm.HeaderText = AppUtility.GetResouceValueForChannel("label_favorites_dalnevan");
        }
        // appearFrom is fixed to "fromRenameTemplate" just above, so only this branch ever runs
        // and the header is always the rename-template label.
        if (appearFrom == "fromRenameTemplate")
        {
            /// <summary>
            /// Sets the header text to "Rename Template" for the "fromRenameTemplate" template type.
            /// </summary>
            vm.HeaderText = BankFlexResx.label_rename_template;
        }
    }

    /// <summary>
    /// Called when the page is about to appear on the screen, allowing for any necessary setup or actions to be performed before the user interacts with the page.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext != null)
        {
            vm = BindingContext as FavoritesListViewModel;
        }
        // The inner entry may not be found by this name, in which case no empty-entry behaviour is
        // attached.
        CustomEntry customEntry = txtTemplateName.FindByName<CustomEntry>("customText");

        if (customEntry != null)
        {
            customEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
        }
        // OnAppearing can run more than once, and each run adds another behaviour and another
        // handler subscription.
        txtTemplateName.textChanged += txtTemplateName_TextChanged;
    }
    private void txtTemplateName_TextChanged(object sender, EventArgs e)
    {
        // The button is enabled and coloured only while the name is non-empty; whitespace-only
        // text still counts as non-empty.
        if (vm.TemplateName.Value != null && !string.IsNullOrEmpty(vm.TemplateName.Value))
        {
            bttnRenameFavourites.IsEnabled = true;
            bttnRenameFavourites.BackgroundColor = (Color)(AppUtility.MergedDictionaries["Colors"]["lipstick"]);
        }
        else
        {
            bttnRenameFavourites.IsEnabled = false;
            bttnRenameFavourites.BackgroundColor = (Color)(AppUtility.MergedDictionaries["Colors"]["whiteThree"]);
        }
        // IsButtonEnable follows the same rule through the binding, so the direct IsEnabled
        // setting above and the binding agree.
        vm.TemplateName.IsNotValid = string.IsNullOrEmpty(vm.TemplateName.Value) ? true : false;
        vm.IsButtonEnable = !vm.TemplateName.IsNotValid;
    }
    /// <summary>
    /// Called when the user taps the Rename button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void btnRename_Clicked(object sender, EventArgs e)
    {
        string stoType = "";
        string Favorites = "";
        
        // When favlist holds several items, stoType ends up as the ToTransferType of the last one.
        // When favlist is null or empty, both stoType and Favorites stay empty strings and are
        // still sent.
        if (favlist != null)
        {
            foreach (FavoriteListModel fmodel in favlist)
            {
                stoType = fmodel.ToTransferType;
                Favorites = "PAYMENT";
            }
        }
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> inputlist = new ObservableCollection<Dictionary<string, string>>();
        var dict = new Dictionary<string, string>();

        dict.Add("1017", "62");
        dict.Add("1440", stoType);
        dict.Add("1444", Favorites);
        dict.Add("1436", vm.TemplateName.Value);
        inputlist.Add(dict);

        // The loader shown above is hidden in NativeMBRenameTemplateResult, so it stays up until
        // the server replies.
        var task = await AppUtility.WebServiceManager.NativeMBRenameTemplateAsync(inputlist);
        NativeMBRenameTemplateResult(task);
    }
    /// <summary>
    /// Updates the UI based on the result of updating the template.
    /// </summary>
    /// <param name="rList"></param>
    public void NativeMBRenameTemplateResult(IList<BFDictionary<string, string>> rList)
    {
        var rList1 = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The confirmation alert is shown only when CheckForException returns true for the reply;
        // otherwise no alert appears and the favourites list is not fetched.
        if (Utility.CheckForException(rList1, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // InvokeFavouriteList runs as the alert's callback, so the list is fetched only
                // after the user dismisses the confirmation.
                await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(BankFlexResx.Information_header_box, BankFlexResx.template_renamed_information, BankFlexResx.btnOk, new Request(), InvokeFavouriteList);
            });
        }
    }

    /// <summary>
    /// Invokes the favorites list logic after handling the template rename.
    /// </summary>
    private void InvokeFavouriteList(Request r)
    {
        GetFavoriteList();
    }
    /// <summary>
    /// The Type parameter is not used; the request always asks for "PAYMENT" favourites.
    /// </summary>
    private async void GetFavoriteList(string Type = "TRANSFER")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var inputlist = new ObservableCollection<Dictionary<string, string>>();
        var dict = new Dictionary<string, string>();

        dict.Add("1017", "62");
        dict.Add("1284", "PAYMENT");
        inputlist.Add(dict);
        var task = await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(inputlist);
        NativeMBGetFavoriteListResult(task);
    }

    /// <summary>
    /// Updates UI based on the result of the favorites list fetch operation.
    /// </summary>
    /// <param name="rList"></param>
    public void NativeMBGetFavoriteListResult(IList<BFDictionary<string, string>> rList)
    {
        var rList1 = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The result goes into the navigation parameters under "18" and also selects the branch
        // below.
        bool isLoggedIn = Utility.CheckForException(rList1);

        var param = new Dictionary<string, object>
        {
            { "16", "TRANSFER" },
            { "17", false },
            { "2", rList1 },
            { "18", isLoggedIn }
        };
        // Both branches navigate to FavoritesList with the same parameters; the only difference is
        // an extra HideLoader call before navigating.
        if (isLoggedIn)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FavoritesList", param);
            });
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FavoritesList", param);
            });
        }
        // HideLoader is called again here, after the navigation has only been queued on the main
        // thread.
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Tapping the background hides the keyboard on iOS only.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
