/*
 * Builds and runs the first form for opening a fixed deposit. ApplyQueryAttributes reads the
 * account list passed under key "2", InitializeUIElement merges balances from the shared balance
 * list into it, and the result fills the view model's source-account dropdown. A term-and-rate
 * request, built from the selected account's currency, loads the term choices, maturity choices
 * and amount bounds into the view model. The text-changed and unfocus handlers recompute derived
 * values and set the submit button state from ValidateForm. The form is built only while
 * vm.IsLoadedFirstTime is false, and OnNavigatedTo then sets that flag, so later visits keep the
 * existing state.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls.PlatformConfiguration;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Layouts;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Views.FixedDeposit;
using System.Numerics;
using Plugin.Maui.Biometric;

namespace LorvaVel.Corporate.Views.FixedDeposit;


public partial class FDNewForm01 : ContentPage, IQueryAttributable
{
    String account = string.Empty;

    LorvaVel.Shared.BFDictionary<string, string> feesDB;
    bool isPinSelected = false;

    internal ContentPage _page;
    FDNewForm01ViewModel vm;

    Com.DraraRia.Platform.DataExchange.DataBundle HashBundle = new Com.DraraRia.Platform.DataExchange.DataBundle("FIXED_DEPOSIT");

    /// <summary>
    /// The page registers itself as vm.ContentPage and becomes the view model's binding target, so
    /// the view model can act on this page.
    /// </summary>
    public FDNewForm01(FDNewForm01ViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    /// <summary>
    /// Builds the form only while the view model is not yet loaded, but resets the status bar
    /// colour on every call.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        if (!vm.IsLoadedFirstTime)
        {
            // If key "2" is absent or holds another type, parsedResponse keeps its earlier value,
            // and InitializeUIElement reads that value.
            if (query is not null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }


    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Setting the flag after the first arrival makes later ApplyQueryAttributes calls skip
        // InitializeUIElement; the loader is hidden only on this first arrival.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    #region "Fixed Deposit Page UI"
    /// <summary>
    /// Set Default StatusBar Color
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The colour is looked up as "lipstick" in the "Colors" merged dictionary. A missing
            // key or a failed cast is caught and ignored, which leaves the bar colour unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Runs as async void, so ApplyQueryAttributes does not wait for it, and the steps after the
    /// awaited balance fetch finish later.
    /// </summary>
    public async void InitializeUIElement()
    {
        vm.IsTnCVisible = true;
        // Stores 6600 as the string "6600" under "fd_product_id" in the shared "Styles"
        // dictionary.
        AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = Convert.ToString(6600);
        vm.NavigationAction = () => ProcessBackPress();
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        // The popup hands on only the mechanism chosen: PIN opens the PIN pad as DigiPass does
        // (PerformPinAuthorisation is the pad's callback).
        authorisationMechanism.PerformPinInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.LayoutChanged += AuthorisationMechanism_LayoutChanged;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;

        // Only entries whose "1017" is "44" are used. Each one is kept only when the balance list
        // has an entry that matches it on "1031", "1039" and "1033", and the kept copy takes that
        // entry's "1584" value.
        if (parsedResponse.Any(x => "44".Equals(x["1017"])))
        {
            if (AppUtility.AccountBalanceResponseList == null)
            {
                // The fetch is awaited, so this pass sees the fetched balances before adding
                // accounts.
                await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            }
            foreach (var account in parsedResponse.Where(x => "44".Equals(x["1017"])))
            {
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
                {
                    BFDictionary<string, string> obj = new BFDictionary<string, string>(account);
                    // First uses the same predicate as the Any above, so a match exists; when
                    // several balance entries match, the earliest one wins.
                    obj["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
                    vm.AllAccountList.Add(obj);
                }
            }
        }

        vm.allAccountDict = vm.AllAccountList;

        vm.FromAccountList.Clear();
        // When balances are still missing, a fetch is started on the thread pool without waiting,
        // and this pass keeps the amounts already held in the account entries.
        if (AppUtility.AccountBalanceResponseList == null)
        {
            Task.Factory.StartNew(async () => AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync());
        }
        // Each account becomes a dropdown row. Its amount starts as the entry's "1584" and is
        // replaced by a balance-list value that matches on "1031" and "1033"; "1039" is not
        // compared here.
        foreach (var item in vm.AllAccountList)
        {

            DropDownAccountModel ddam = new DropDownAccountModel()
            {
                AccountNumber = item["1031"],
                AccountType = item["1082"],
                Currency = item["1033"],
                AccountHolderName = item["1297"],
                Amount = item["1584"],
                IsMainAccount = "Y".Equals(item["1750"])
            };
            if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) &&
            ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"])))
            {
                ddam.Amount = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"]))["1584"];

            }
            // Accounts whose amount converts to zero or less are dropped unless
            // AppUtility.IncludeZeroBalanceAccount is set.
            if (AppUtility.IncludeZeroBalanceAccount || AppUtility.TryCastToDecimal(ddam.Amount) > 0)
            {
                vm.FromAccountList.Add(ddam);
            }
        }
        // With at least one usable account, IsPromoEnable and Populate run; with none,
        // Utility.ShowZeroBalanceAccount is shown for this page instead.
        if (vm.FromAccountList != null && vm.FromAccountList.Count > 0)
        {
            IsPromoEnable();
            Populate();
        }
        else
        {
            Utility.ShowZeroBalanceAccount(this);
        }
        // The button state is computed before the amount's error flag is cleared, so the first
        // view shows no amount error.
        vm.IsButtonEnable = ValidateForm();
        vm.Amount.IsNotValid = false;
        BindingContext = vm;
    }
    #endregion

    BFDictionary<string, string> _paymentMap;
    IList<BFDictionary<string, string>> parsedResponse;
    /// <summary>
    /// Raises PropertyChanged on the page itself, so bindings whose source is the page see a
    /// replaced map.
    /// </summary>
    public BFDictionary<string, string> PaymentMap { get => _paymentMap; set { _paymentMap = value; OnPropertyChanged("PaymentMap"); } }

    bool isPromoBonusBeingRetrieved = false;
    bool isFeeInterestRateBeingRetrieved = false;
    /// <summary>
    /// Blocks a second rate request while one is in flight. It is set before the call and cleared
    /// in NativeMBReteiveDepositTermAndInterestRateResult.
    /// </summary>
    bool isInterestrateCalled = false;
    /// <summary>
    /// Sends a one-entry request holding the selected account's currency and "OPEN_FIXED_DEPOSIT",
    /// with the loader shown, and passes the awaited reply to
    /// NativeMBReteiveDepositTermAndInterestRateResult.
    /// </summary>
    async void ReteiveDepositTermAndInterestRate()
    {
        /*Load Data check flag to avoid duplicate data loading*/
        if (!isInterestrateCalled)
        {
            isInterestrateCalled = true;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var rqList = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>();

            var rqMap = new BFDictionary<string, string>();

            rqMap.Add("1017", "62");
            rqMap.Add("1043", vm.DepositFromItemSelected.Currency);
            rqMap.Add("1253", "OPEN_FIXED_DEPOSIT");

            rqList.Add(rqMap);

            isInitialized = true;

            NativeMBReteiveDepositTermAndInterestRateResult(await AppUtility.WebServiceManager.NativeMBReteiveDepositTermAndInterestRateAsync(rqList));
        }
    }

    public void NativeMBReteiveDepositTermAndInterestRateResult(IList<BFDictionary<string, string>> rsList)
    {
        var filteredResponse = rsList;
        isInterestrateCalled = false;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Only reply entries whose "1017" is "95" become vm.MaturityOption. With none, only the
        // flag and the loader are reset, and the earlier options stay.
        if (filteredResponse.Any(x => "95".Equals(x["1017"])))
        {
            vm.MaturityOption = filteredResponse.Where(x => "95".Equals(x["1017"])).ToList();
            foreach (var item in vm.MaturityOption)
            {
                vm.DepositTerms.Add(item["1569"].ToString());
            }

            // The popup height is 70 per entry in DepositTerms; for example, 4 entries give 280.
            vm.maturityOptionHeight = vm.DepositTerms.Count() * 70;
            // The term and maturity choices are emptied, so a reply for another currency leaves no
            // choice from the old list.
            vm.DepositTermItemsSource.Clear();
            vm.MaturityItemsSource.Clear();
            vm.DepositTerm.Value = "";
            vm.MaturityOpt.Value = "";
            foreach (var item in vm.MaturityOption)
            {
                // Only options whose "1797", upper-cased, equals vm.strCurrency are used, and a
                // "1569" of "0" is kept out of the term list. A label reads, for example, "12
                // Month term 3.5% p.a", with "12" as its value.
                if ((item["1797"].ToUpper()).Equals(vm.strCurrency) && item["1569"] != "0")
                {
                    vm.DepositTermItemsSource.Add(new PopupDropDownModel(item["1569"] + " Month term " + item["1798"] + "% p.a", item["1569"]));
                }
                // Maturity choices and amount bounds come only from the first matching option,
                // since the list is no longer empty afterwards. "1801" is split on spaces: "P"
                // adds option 1 and "PI" adds option 2, case-insensitively, so "P PI" gives both,
                // and option 3 is then added in every case.
                if ((item["1797"].ToUpper()).Equals(vm.strCurrency) && vm.MaturityItemsSource.Count == 0)
                {
                    foreach (string i in item["1801"].Split(' '))
                    {
                        // Split returns at least one token, so the bounds and the validation
                        // message are set even when "1801" is empty.
                        vm.MinBal = AppUtility.TryCastToDecimal(item["1796"]);
                        vm.MaxBal = AppUtility.TryCastToDecimal(item["1799"]);
                        vm.Amount.ValidationMessage = string.Format(DraraRiaResx.label_fixed_deposit_validation_message, vm.MinBal, vm.MaxBal);
                        if (i.ToUpper().Equals("P"))
                        {
                            vm.MaturityItemsSource.Add(new PopupDropDownModel(DraraRiaResx.maturity_option_1, DraraRiaResx.maturity_option_1));

                        }
                        else if (i.ToUpper().Equals("PI"))
                        {
                            vm.MaturityItemsSource.Add(new PopupDropDownModel(DraraRiaResx.maturity_option_2, DraraRiaResx.maturity_option_2));
                        }
                    }
                    vm.MaturityItemsSource.Add(new PopupDropDownModel(DraraRiaResx.maturity_option_3, DraraRiaResx.maturity_option_3));
                }
            }

            // Terms become selectable only after a reply that has options.
            vm.DepositTerm.IsEnabled = true;
            vm.IsButtonEnable = ValidateForm();
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning false lets the platform back button go ahead with its default navigation.
        return false;
    }


    /// <summary>
    /// A tap closes each of the three popups found by name, skipping any not present, and clears
    /// the view model's open flags to match.
    /// </summary>
    void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        PopUpAccountDropDown depositPopUp = this.FindByName("DepositPopUp") as PopUpAccountDropDown;
        PopupDropDown popup = this.FindByName("DepositTermPopUp") as PopupDropDown;
        PopupDropDown maturityPopup = this.FindByName("MaturityPopUp") as PopupDropDown;

        if (depositPopUp is not null)
        {
            depositPopUp.IsVisible = false;
        }
        if (popup is not null)
        {
            popup.IsVisible = false;
        }
        if (maturityPopup is not null)
        {
            maturityPopup.IsVisible = false;
        }
        vm.IsPopUpDropDownOpen = false;
        vm.IsDepositPopUpOpen = false;
        vm.IsMaturityPopUpOpen = false;
    }

    void ProcessBackPress()
    {
        // The returned task is not awaited, so the method returns before the pop completes.
        Navigation.PopAsync();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // OnAppearing runs each time the page shows. The handlers are removed before they are
        // added, so each is attached once; the behaviours are added again on each return.
        AmountEntry.textChanged -= Amount_TextChanged;
        ddlDepositfrom.textChanged -= DdlFrom_TextChanged;
        ddlDepositTerm.textChanged -= Control_TextChanged;
        AmountEntry.textChanged += Amount_TextChanged;
        ddlDepositfrom.textChanged += DdlFrom_TextChanged;
        ddlDepositTerm.textChanged += Control_TextChanged;
        // The source-account entry is hidden while no account is chosen, but it gets the
        // empty-entry behaviour either way.
        var entry = ddlDepositfrom.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (entry is not null)
        {
            if (string.IsNullOrEmpty(vm.DepositFromItemSelected.OptionText))
            {
                entry.IsVisible = false;
            }
            entry.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        entry = AmountEntry.FindByName<CustomControl.CustomEntry>("customAmount");
        if (entry is not null)
        {
            Behaviors.AmountWithDecimalPlacesBehaviorNew obj = new Behaviors.AmountWithDecimalPlacesBehaviorNew();
            entry.Behaviors.Add(obj);
        }

        entry = ddlDepositTerm.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (entry is not null)
        {
            entry.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        // Blocks on the task's Result, so the calling thread waits until the database is ready.
        LorvaVel.Shared.Data.LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
        if (vm is not null) { vm.IsInputTransparent = false; }
        // A stored acceptance turns on the agreement toggle and is then removed, so it carries
        // over to only one return to this page.
        if (!string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("ACCEPTED_TERM_AND_CONDITION"))) { iAgree.IsToggled = true; database.CheckAndRemoveAppProperty("ACCEPTED_TERM_AND_CONDITION"); }


        // On Android, the window pans instead of resizing when the soft keyboard opens.
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
    }

    private void AmountEntry_onUnfoucused(object sender, EventArgs e)
    {
        AmountUnfocused();
        // Runs after AmountUnfocused has set the button with its own narrower test, so the
        // ValidateForm result is the one that stays.
        vm.IsButtonEnable = ValidateForm();

    }

    public void AmountUnfocused()
    {
        IsPromoEnable();
        ValidateAmount();
        // Interest and fees are requested only when the amount is valid, the amount, term and
        // source are filled, and no interest rate has been loaded yet.
        if (!vm.Amount.IsNotValid && !string.IsNullOrEmpty(vm.Amount.Value) && !string.IsNullOrEmpty(vm.DepositTerm.Value) && !string.IsNullOrEmpty(vm.DepositFrom.Value) && string.IsNullOrEmpty(vm.IntRate.Value) && !string.IsNullOrEmpty(vm.Amount.Value))
        {
            getInterestFees(false);
        }

        vm.IsButtonEnable = !string.IsNullOrEmpty(vm.DepositFrom.Value) && !vm.Amount.IsNotValid && !string.IsNullOrEmpty(vm.DepositTerm.Value);
    }
    private void PromoCodeUnfocused()
    {
        // A non-empty valid code fetches its details. An empty code with a bonus rate above zero
        // clears the bonus and requests interest and fees again.
        if (!vm.PromoCode.IsNotValid)
        {
            if (!string.IsNullOrEmpty(vm.PromoCode.Value))
            {

                if (!string.IsNullOrEmpty(vm.PromoCode.Value))
                {
                    RetrievePromotionCodeDetails();
                }
            }
            else
                if (!string.IsNullOrEmpty(vm.BonusRate.ToString()) && vm.BonusRate > 0)
            {
                vm.PromoCode.Value = string.Empty;
                vm.BonusRate = 0;
                getInterestFees(false);
            }
        }
    }

    bool isInitialized = false;

    private void DdlFrom_TextChanged(object sender, EventArgs e)
    {
        // Changing the source account clears the amount. Unless the sender is a
        // FormattedAmountEntry, the amount field is unfocused on the main thread.
        vm.Amount.Value = string.Empty;
        if (!(sender is CustomControl.FormattedAmountEntry))
        {
            var entryControl = AmountEntry.FindByName<CustomControl.CustomEntry>("customAmount");
            if (entryControl is not null)
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    entryControl.Unfocus();
                });
            }
        }
        // The decimal places follow the newly selected account's currency; OnTextChange then runs
        // with null event arguments.
        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.DepositFromItemSelected.Currency);
        OnTextChange(sender, null);
    }

    private void Control_TextChanged(object sender, EventArgs e)
    {
        // The tax rate comes from the maturity option whose "1569" matches the chosen term's
        // value; with no match, the previous TaxRate stays.
        if (vm.MaturityOption.Any(x => x["1569"].Equals(vm.DepositTermItemSelected.OptionValue)))
        {
            vm.TaxRate = vm.MaturityOption.First(x => x["1569"].Equals(vm.DepositTermItemSelected.OptionValue))["2252"];
        }
        vm.IsButtonEnable = ValidateForm();

    }

    private void Amount_TextChanged(object sender, EventArgs e)
    {
        // Any edit to the amount clears the computed interest amount, so no value from the old
        // amount stays shown.
        vm.IntAmount.Value = string.Empty;
        vm.IsButtonEnable = ValidateForm();
    }






}
