/*
 * Drives a page for creating a favourite payee or account entry, backed by one
 * NewFavouriteViewModel that serves as its binding context. Taps on the pay-from, category and
 * type fields open selector pages through CommonMethods.Goto. The choices made there return
 * through ApplyQueryAttributes, which copies them into the view model and the editor texts on the
 * main thread. Each time the page appears, it re-registers for the common network message, keeps
 * the model's Data string, and fills ReceiverName from ConsumerName. Receiver names longer than 22
 * characters are shortened for display, and ShowLongName can restore the full name.
 */
using Bank_FlexApp.Corporate.Resources.Localization;
using LorvaVel.Corporate.CustomControls;
using LorvaVel.Corporate.CustomControls.Country;
using LorvaVel.Corporate.Helpers;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Services;
using LorvaVel.Corporate.Utilities;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.BusinessForm.QuestionCategories;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Views;
using System.ComponentModel;
using NavigationParameterConstants = Com.DraraRia.Platform.Common.NavigationParamConstants;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class NewFavourite : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The constructor makes this instance the BindingContext, so handlers that cast BindingContext
    /// and handlers that read this field work on the same object.
    /// </summary>
    private NewFavouriteViewModel? viewModel = new();
    private bool autoFill = false;
    bool isEditSignActive = false;
    bool isIBANVerificationNeeded = false;
    bool isApiCalled = false;
    bool isSwiftApiCalled = false;
    /// <summary>
    /// Holds the model's Data value, captured on every appearance. ShowLongName uses it first when
    /// it restores a receiver name that PartiallyHideLongName has shortened.
    /// </summary>
    string? data;

    public NewFavourite()
    {
        InitializeComponent();
        BindingContext = viewModel;
        PayFrom.ItemTapped += PayFrom_ItemTapped;
        BankCategoryDropDown.ItemTapped += BankCategoryDropDown_ItemTapped;
        BankTypeDropDown.ItemTapped += BankTypeDropDown_ItemTapped;
        // Casting the context back returns the same instance that was assigned above. The cast
        // would throw if the context were not a NewFavouriteViewModel.
        viewModel = (NewFavouriteViewModel)BindingContext;
        viewModel.IsViewLoading = true;

        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            // On iOS only, caching is turned off on the animation's URI source, so the image is
            // loaded from its URI each time instead of from the local cache.
            if(AnimationView?.Source is not null) (AnimationView.Source as UriImageSource).CachingEnabled = false;
        }
    }

    private void PayFrom_ItemTapped(object? sender, EventArgs e)
    {
        var model = (BaseViewModel)BindingContext;

        try
        {
            var isAccountAliasEnable = ConfigConstants.ENABLE_ACCOUNT_ALIAS;
            var navigationParameter = new Dictionary<string, object?>
            {
                { NavigationParameterConstants.AccountList, viewModel?.PayFromList },
            };
            var route = $"{PageRouteConstants.SelectAccounts}";
            // The account-alias setting chooses the selector page: SelectAccountsOption when it is
            // on, SelectAccounts otherwise. Both routes receive the same PayFromList.
            if (isAccountAliasEnable)
            {
                route = $"{PageRouteConstants.SelectAccountsOption}";
            }

            // Navigation is queued on the main thread. IsNavigatedAway on the base model is
            // cleared only after a 500 ms delay, so the navigation has begun before the flag
            // resets.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                CommonMethods.Goto(route, navigationParameter);
                await Task.Delay(500);
                model.IsNavigatedAway = false;
            });

        }
        catch (Exception ex)
        {
        }
    }

    void BankCategoryDropDown_ItemTapped(object? sender, EventArgs e)
    {
        // Both drop-downs pass the same DropDownList with ClearSelectedItems set to false and
        // differ only in their route. The picked item comes back under CategoryDropDownModel or
        // TypeDropDownModel.
        var navigationParameter = new Dictionary<string, object?>
            {
                { NavigationParameterConstants.DropDownViewModel, viewModel.DropDownList},
                { "ClearSelectedItems", false },
            };
        CommonMethods.Goto(PageRouteConstants.CategoryDropDown, navigationParameter);
    }

    void BankTypeDropDown_ItemTapped(object? sender, EventArgs e)
    {
        var navigationParameter = new Dictionary<string, object?>
            {
                { NavigationParameterConstants.DropDownViewModel, viewModel.DropDownList},
                { "ClearSelectedItems", false },
            };
        CommonMethods.Goto(PageRouteConstants.TypeDropDown, navigationParameter);
    }

    protected override bool OnBackButtonPressed()
    {
        // The exit animation is set before the haptic click and before the base back handling
        // runs.
        SetAnimationBeforeNavigation(NewFavouriteAnimationView, false);
        HapticFeedback.Default.Perform(HapticFeedbackType.Click);
        return base.OnBackButtonPressed();
    }

    async void RecentTransactionNavigation_Clicked(object? sender, EventArgs e)
    {
        await Navigation.PushModalAsync(new RecentTransactionDetails());
    }


    void InvoiceNumber_ValueChanged(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            var model = (NewFavouriteViewModel)BindingContext;
            // This local variable hides the page's viewModel field. It is a new validation model
            // filled from the page model's consumer number, COB code and beneficiary account.
            var viewModel = new InvoiceNumberValidationViewModel();
            viewModel.IsInFavouritePage = true;
            viewModel.InvoiceNumberEntry = model.ConsumerNumber;
            viewModel.COBCode = model.COBCode;
            viewModel.BeneficiaryAccountNumber = model.BeneficiaryAccount.Value;

            // All three status flags are set to true on the popup model and on each StatusList
            // item before the popup opens.
            viewModel.IsAvailable = true;
            viewModel.IsNotAvailable = true;
            viewModel.IsAlreadyPaid = true;

            foreach (var item in viewModel.StatusList)
            {
                item.IsAvailable = true;
                item.IsNotAvailable = true;
                item.IsAlreadyPaid = true;
            }

            CommonMethods.GotoInvoicePopup(viewModel);
        });
    }

    async void AutofillBtn_Clicked(object? sender, EventArgs e)
    {
        var model = (NewFavouriteViewModel)BindingContext;
        var navigationParameter = new Dictionary<string, object?>
            {
                { NavigationParameterConstants.TransferType, model.TemplateType},
                { NavigationParameterConstants.IsInterBankingEnabled, false},
            };

        // The autofill popup receives the page's template type, with inter-bank transfers always
        // turned off.
        await this.ShowPopupAsync(new AutoFill(navigationParameter));
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Each key is handled on its own, so one query can update the account, the category,
            // the type or any mix of them.
            if (query is not null && query.Any())
            {
                if (query.ContainsKey(NavigationParameterConstants.SelectedAccounts))
                {
                    var accounts = query[NavigationParameterConstants.SelectedAccounts];

                    if (accounts is not null)
                    {
                        // The displayed pay-from fields are cleared first and then refilled from
                        // the returned account. The balance text is formatted from
                        // AvailableBalance and CurrencyCode, and a null NickName becomes an empty
                        // name.
                        viewModel.PayFrom.Value = string.Empty;
                        viewModel.PayFrom.Name = string.Empty;
                        viewModel.DisplayPayFromBalance = string.Empty;

                        var account = (ParsedAccountModel)accounts;

                        viewModel.PayFrom.Value = account.AccountNumber;
                        viewModel.DisplayPayFromBalance = CommonMethods.GetFormatedAmountString(account.AvailableBalance, account.CurrencyCode);

                        // The transfer currency is locked to the selected account before
                        // CheckPayFromCurrency is called with that account's currency code.
                        viewModel.IsTransferCurrencyEditable = false;
                        viewModel.CheckPayFromCurrency(account.CurrencyCode);

                        viewModel.PayFrom.Name = account.NickName ?? string.Empty;
                        viewModel.PayFromFullAccount = account;
                        viewModel.TransSecurityToken = account.TransactionSequenceToken;
                    }
                }
                if (query.ContainsKey(NavigationParameterConstants.CategoryDropDownModel))
                {
                    var viewModelParameter = query[NavigationParameterConstants.CategoryDropDownModel];

                    if (viewModelParameter is not null)
                    {
                        // This local data hides the page's data field, which stays unchanged here.
                        var data = (DropDownListModel)viewModelParameter;
                    
                        BankCategoryDropDown.Editor.Text = data?.Label ?? string.Empty;
                        viewModel.SelectedCategory = data?.Label ?? string.Empty;
                    }
                }
                if (query.ContainsKey(NavigationParameterConstants.TypeDropDownModel))
                {
                    var viewModelParameter = query[NavigationParameterConstants.TypeDropDownModel];

                    if (viewModelParameter is not null)
                    {
                        var data = (DropDownListModel)viewModelParameter;
                    
                        BankTypeDropDown.Editor.Text = data?.Label ?? string.Empty;
                        viewModel.SelectedType = data?.Label ?? string.Empty;
                        // Address fields are shown or hidden from the chosen type only when the
                        // template type is not "CA", and this call is awaited before the name is
                        // shortened.
                        if(viewModel.TemplateType != "CA")
                            await viewModel.HideOrShowAddressFields(BankTypeDropDown.Editor.Text);
                    }
                }
                // This runs after any query that is not empty, even one without the three keys
                // above.
                PartiallyHideLongName();
            }
        });
    }

    private void ContentPage_Appearing(object sender, EventArgs e)
    {
        var model = (NewFavouriteViewModel)BindingContext;

        if (viewModel != null)
        {
            // IsViewLoading stays true while the network handler runs and the fields are set, and
            // it is cleared at the end of the method.
            viewModel.IsViewLoading = true;
            viewModel.NetworkChangedEventHandler();
        }

        // Get the context and QueryProperty value
        data = model?.Data;

        // Unsubscribing before subscribing keeps repeated appearances from registering
        // SubscribeNetwork more than once.
        MessagingCenter.Unsubscribe<NewFavouriteViewModel>(this, MessengerConstants.CommonNetwork);
        MessagingCenter.Subscribe<NewFavouriteViewModel>(this, MessengerConstants.CommonNetwork, SubscribeNetwork);

        model.NavigateToBankCategory = PageRouteConstants.CategoryDropDown;

        if(viewModel.ConsumerName != null)
            viewModel.ReceiverName.Value = viewModel.ConsumerName;

        viewModel.IsViewLoading = false;
    }

    void NextEvents()
    {
        // After NextCommand runs, a validation message on ServiceProvider moves the focus to the
        // consumer number entry.
        viewModel?.NextCommand();
        if(viewModel?.ServiceProvider.ValidationMessage is not null)
            ConsumerNumber.Entry.Focus();
    }

    void PartiallyHideLongName()
    {
        // A 30-character name keeps its first 22 characters and gains "...", which makes 25
        // characters. Names of 22 characters or fewer are left as they are.
        if (viewModel is not null && viewModel.ReceiverName.Value.Length > 22)
        {
            viewModel.ReceiverName.Value = viewModel.ReceiverName.Value.Substring(0, 22) + "...";
        }
    }

    void ShowLongName()
    {
        var model = (NewFavouriteViewModel)BindingContext;
        // The full name is restored from the first value that is not null: the Data captured when
        // the page appeared, then AccountHolderName, then the current value.
        model.ReceiverName.Value = data ?? model.AccountHolderName ?? model.ReceiverName.Value;
    }
}
