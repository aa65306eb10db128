/*
 * Drives a page where the user picks a branch, service, currency, amount, date and time for a
 * branch queue request, then fetches a queue number and opens a review page. When the first query
 * attributes arrive, the page stores the server rows in the view model, splits them by their
 * "1017" value into branch, currency and service lists, fills the branch dropdown, and subscribes
 * to each control's textChanged event. Every change ends in OnChangeEvent, which enables the
 * button only when all six values are non-empty. Changing the branch also rebuilds the service and
 * currency choices. The button sends the branch and date, and the response builds the maps passed
 * to the "BranchQueueRequestReview" route.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Models;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.QueueRequest;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BranchQueueRequest : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared view model that serves as the BindingContext, also holds a reference back to this
    /// page, and carries every value the handlers read and write.
    /// </summary>
    internal BranchQueueRequestViewModel vm;
    /// <summary>
    /// Set by OnAmountChangeEvent and true while the amount control has focus. During that time the
    /// button stays disabled instead of being re-validated.
    /// </summary>
    internal bool isAmountBeingEdited = false;
    bool isCommissionBeingRetrieved = false;
    /// <summary>
    /// Set in PopulateFields from the "2024" value of rows whose "1017" is "42". Only exactly "Y"
    /// gives true, and with several such rows the last one decides.
    /// </summary>
    bool feeIndicator = false;
    /// <summary>
    /// Rebuilt on every queue-number response. Any earlier map is cleared before it is replaced.
    /// </summary>
    private BFDictionary<string, string> PaymentMap;

    public BranchQueueRequest(BranchQueueRequestViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        // The view model receives the page before BindingContext is set, so bindings resolve
        // against a view model that already knows its page.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // OnNavigatedTo sets this flag, so control setup and event subscription happen only while
        // it is still false. Later query deliveries only restore the status bar color and hide the
        // loader.
        if (!vm.IsLoadedFirstTime)
        {
            // ParsedResponse is replaced only when key "2" holds an IList of string dictionaries.
            // Otherwise the view model's existing rows are used by PopulateFields.
            if (query != null && query.ContainsKey("2") && query["2"] is IList<LorvaVel.Shared.BFDictionary<string, string>>)
            {
                vm.ParsedResponse = query["2"] as IList<LorvaVel.Shared.BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Looks up "white" in the "Colors" merged dictionary. A missing key or a failed cast
            // is swallowed, and the current status bar color is kept.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["white"];
        }
        catch (Exception)
        {

        }
    }
    public void InitializeUIElement()
    {
        //********DataInitailization**********///
        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date);
        // The picker's own date and the displayed text are both set to today. If
        // CurrentDate does not parse as yyyyMMdd, date is DateTime.MinValue.
        vm.TxtQueueDate = date;
        // FormatedQueueDate is also set here and updated in OnDateChange, so the request date
        // matches the displayed date even when the user keeps the default.
        vm.QueueDate.Value = date.ToString("MMM dd, yyyy");
        // Eight-digit year-month-day text, the same form that GetAvailableBranchQueueNumber and
        // CreatePaymentMap send as "2093".
        vm.FormatedQueueDate.Value = date.ToString("yyyyMMdd");

        //*******UserControlPropertyIntializeUIelement & Control section begin*************//
        PopulateFields(vm.ParsedResponse);
        //***Entry (custom dropdown)***///
        CustomEntry customDropdown = ddlBranch.FindByName<CustomEntry>("customDropdown");
        // Each dropdown's inner entry is hidden while nothing is selected, and each one gets the
        // empty-entry behavior.
        if (customDropdown != null)
        {
            if (string.IsNullOrEmpty(vm.BranchItemSelected.OptionText))
            {
                customDropdown.IsVisible = false;
            }
            customDropdown.Behaviors.Add(new EmptyEntryBehaviorNew());
        }
        customDropdown = ddlService.FindByName<CustomEntry>("customDropdown");
        if (customDropdown != null)
        {
            if (string.IsNullOrEmpty(vm.ServiceItemSelected.OptionText))
            {
                customDropdown.IsVisible = false;
            }
            customDropdown.Behaviors.Add(new EmptyEntryBehaviorNew());
        }
        customDropdown = ddlCurrency.FindByName<CustomEntry>("customDropdown");
        if (customDropdown != null)
        {
            if (string.IsNullOrEmpty(vm.CurrencyItemSelected.OptionText))
            {
                customDropdown.IsVisible = false;
            }
            customDropdown.Behaviors.Add(new EmptyEntryBehaviorNew());
        }

        //***Amount***///
        customDropdown = txtAmount.FindByName<CustomEntry>("customAmount");
        if (customDropdown != null)
        {
            if (string.IsNullOrEmpty(vm.Amount.Value))
            {
                customDropdown.IsVisible = false;
            }
            var amount = new AmountWithDecimalPlacesBehaviorNew();
            customDropdown.Behaviors.Add(amount);
        }

        //***EntryItemEditor : BranchQueueRequest Description***///
        CustomEditor customText = txtNote.FindByName<CustomEditor>("customText");
        if (customText != null)
        {
            if (string.IsNullOrEmpty(vm.Notes.Value))
            {
                customText.IsVisible = false;
            }
            customText.Behaviors.Add(new EmptyEditorBehavior());
            // The notes editor accepts letters, digits and only the symbols listed here, space
            // included.
            customText.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior { AllowedSpecialSymbols = "-+()?:\'/,. " });
        }

        //*******Branch Request Control********//
        //***Date Control***//
        var dateControl = txtQueueDate.FindByName<CustomDatePicker>("customDate");
        dateControl = txtQueueDate.FindByName<CustomDatePicker>("customDate");
        if (dateControl != null)
        {
            // The inner date and time pickers are hidden without any check, unlike the dropdowns
            // above.
            dateControl.IsVisible = false;
        }
        //***Time Control***//
        var timeControl = txtQueueTime.FindByName<CustomTimePicker>("customTime");
        timeControl = txtQueueTime.FindByName<CustomTimePicker>("customTime");
        if (timeControl != null)
        {
            timeControl.IsVisible = false;
        }
        //*******UserControlPropertyIntializeUIelement & Control section end*************//


        //*******EventSubscription section Begin*************//
        //****Controls Event Subscriptions****////************
        //***Time Control*/*//
        txtQueueTime.textChanged += RequestTime_textChanged;
        //***Branch Control*/*//
        ddlBranch.textChanged += Branch_TextChanged;
        //***Currency Control*/*//
        ddlCurrency.textChanged += OnChangeEvent;
        //***Service Control*/*//
        ddlService.textChanged += OnChangeEvent;
        //***Amount Control*/*//
        txtAmount.textChanged += OnAmountChangeEvent;
        //***Date Control*/*//
        txtQueueDate.textChanged += OnDateChange;
        //*******EventSubscription section end*************//
    }

    /// <summary>
    /// Empties both dependent lists and clears their selections before refilling them, so a service
    /// or currency from a previously chosen branch cannot stay selected. It then re-validates the
    /// form.
    /// </summary>
    private void Branch_TextChanged(object? sender, EventArgs e)
    {
        vm.ServiceItemsSource.Clear();
        vm.CurrencyItemsSource.Clear();
        vm.ServiceItemSelected = null;
        vm.CurrencyItemSelected = null;
        if (!String.IsNullOrEmpty(vm.BranchItemSelected.OptionValue))
        {
            // Services and currencies are matched to the chosen branch by comparing the branch's
            // option value with each row's "1047" entry as a string. The lists and the earlier
            // choices are cleared first, so only the chosen branch's options are shown.
            var services = vm.AllBranchServicesList.Where(x => Convert.ToString(x["1047"]).Equals(vm.BranchItemSelected.OptionValue)).ToList();
            foreach (var service in services)
            {
                // Service entries use "2092" for both constructor arguments, and currency entries
                // use "1043" for both, so the shown text and the stored value are the same string.
                vm.ServiceItemsSource.Add(new LorvaVel.Shared.Models.PopupDropDownModel(service["2092"], service["2092"]));
            }
            var tempCurrencies = vm.AllBranchCurrencyList.Where(x => Convert.ToString(x["1047"]).Equals(vm.BranchItemSelected.OptionValue)).ToList();
            foreach (var currency in tempCurrencies)
            {
                vm.CurrencyItemsSource.Add(new LorvaVel.Shared.Models.PopupDropDownModel(currency["1043"], currency["1043"]));
            }
        }
        OnChangeEvent(sender, e);
    }
    /// <summary>
    /// Uses the sender's Date. A null date becomes DateTime.MinValue through GetValueOrDefault, and
    /// the display text and request text are then both derived from it.
    /// </summary>
    private void OnDateChange(object? sender, EventArgs e)
    {
        var s = (sender as DatePicker);
        vm.TxtQueueDate = s.Date.GetValueOrDefault();
        vm.QueueDate.Value = vm.TxtQueueDate.ToString("MMM dd, yyyy");
        vm.FormatedQueueDate.Value = vm.TxtQueueDate.ToString("yyyyMMdd");
        OnChangeEvent(sender, e);
    }

    private void OnAmountChangeEvent(object? sender, EventArgs e)
    {
        FormattedAmountEntry amt = sender as FormattedAmountEntry;
        // Checks whether the sender is a FormattedAmountEntry that has focus. While typing, the
        // button is disabled, and validation runs only once focus has left.
        isAmountBeingEdited = amt is not null && amt.IsControlIsInFocus ? true : false;
        if (isAmountBeingEdited)
        {
            vm.IsButtonEnable = false;
        }
        else
            OnChangeEvent(sender, e);
    }
    private void OnChangeEvent(object? sender, EventArgs e)
    {
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// All six values must be non-empty. QueueTime is set only by RequestTime_textChanged, and the
    /// dates only by InitializeUIElement and OnDateChange.
    /// </summary>
    private bool ValidateForm()
    {
        return !string.IsNullOrEmpty(vm.BranchItemSelected.OptionValue) && 
            !string.IsNullOrEmpty(vm.CurrencyItemSelected.OptionValue) && 
            !string.IsNullOrEmpty(vm.ServiceItemSelected.OptionValue) && 
            !string.IsNullOrEmpty(vm.Amount.Value) && 
            !string.IsNullOrEmpty(vm.QueueDate.Value) && 
            !string.IsNullOrEmpty(vm.QueueTime.Value);
    }

    private void PopulateFields(System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse)
    {
        // Each list is assigned only when at least one row carries the matching "1017" value.
        // Otherwise the view model's previous list stays in place.
        if (parsedResponse.Any(x => "94".Equals(x["1017"])))
        {
            // Branch rows are kept only when Convert.ToBoolean of "1725" is false. That call gives
            // false for null and throws for text other than "true" or "false", ignoring case.
            vm.AllBankBranchList = parsedResponse.Where(x => "94".Equals(x["1017"]) && !Convert.ToBoolean(x["1725"])).ToList();
        }

        if (parsedResponse.Any(x => "145".Equals(x["1017"])))
        {
            vm.AllBranchCurrencyList = parsedResponse.Where(x => "145".Equals(x["1017"])).ToList();
        }

        if (parsedResponse.Any(x => "146".Equals(x["1017"])))
        {
            vm.AllBranchServicesList = parsedResponse.Where(x => "146".Equals(x["1017"])).ToList();
        }

        if (parsedResponse.Any(x => "42".Equals(x["1017"])))
        {
            foreach (var item in parsedResponse.Where(x => "42".Equals(x["1017"])))
            {
                feeIndicator = (string.IsNullOrEmpty(Convert.ToString(item["2024"])) || !Convert.ToString(item["2024"]).Equals("Y")) ? false : true;
            }
        }
        //--Bind data to popups--//
            foreach (LorvaVel.Shared.BFDictionary<string,string> bankBranch in vm.AllBankBranchList)
            {
                // Each kept branch row adds an entry built from "1316" and "1634".
                // BranchItemsSource is appended to, not cleared.
                vm.BranchItemsSource.Add(new LorvaVel.Shared.Models.PopupDropDownModel(bankBranch["1316"], bankBranch["1634"]));
            }
    }

    private void RequestTime_textChanged(object? sender, EventArgs e)
    {
        var s = (sender as TimePicker);
        // The TimeSpan "hh" format gives hours from 00 to 23. For example, 14:05 becomes
        // "14:05:00", and a null time becomes "00:00:00".
        vm.QueueTime.Value = s.Time.GetValueOrDefault().ToString(@"hh\:mm\:ss");
        OnChangeEvent(sender, e);
    }

    #region select drop down option logic
    /// <summary>
    /// A tap outside the popups closes all three dropdown popups and clears the open flag.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        vm.IsPopUpDropDownOpen = false;
        BranchPopup.IsVisible = false;
        ServicePopup.IsVisible = false;
        CurrencyPopup.IsVisible = false;
    }
    #endregion select drop down option logic

    private void Button_Clicked(object sender, EventArgs e)
    {

        // Clicks are debounced per button Id, and the handler returns when the debouncer reports
        // false.
        if (!EventDebouncer.ShouldBounce((sender as Microsoft.Maui.Controls.Button).Id.ToString())) return;
        // ValidationForm returns true, so every click that passes the debouncer requests a queue
        // number.
        if (ValidationForm() == true)
        {
            GetAvailableBranchQueueNumber();
        }
    }

    /// <summary>
    /// The loader shown here is hidden in NativeMBGetAvailableBranchQueueNumberResult. The request
    /// is a one-item list with "1017" set to "62", the branch value under "1047", and the yyyyMMdd
    /// date under "2093".
    /// </summary>
    private async void GetAvailableBranchQueueNumber()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> rlist = new ObservableCollection<Dictionary<string, string>>();

        var request = new Dictionary<string, string>();
        request.Add("1017", "62");
        request.Add("1047", vm.BranchItemSelected.OptionValue);
        DateTime.TryParseExact(vm.FormatedQueueDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date);
        request.Add("2093", vm.FormatedQueueDate.Value);

        rlist.Add(request);

        var result = await AppUtility.WebServiceManager.NativeMBGetAvailableBranchQueueNumberAsync(rlist);
        NativeMBGetAvailableBranchQueueNumberResult(result);
    }

    public void NativeMBGetAvailableBranchQueueNumberResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // The rest runs only when CheckForException returns true for this response.
        if (Utility.CheckForException(parsedResponse, this, string.Empty, string.Empty))
        {
            MainThread.BeginInvokeOnMainThread(async () => 
            {
                var lastUsedQueueNumber = new BFDictionary<string, string>();
                // Takes the first row whose "1017" is "147". Without one, "2094" is read from a
                // new empty map.
                if (parsedResponse.Any(x => x["1017"].Equals("147")))
                {
                    lastUsedQueueNumber = parsedResponse.First(x => x["1017"].Equals("147"));
                }
                if (PaymentMap != null)
                {
                    PaymentMap.Clear();
                }
                // The argument is the reference-number label plus the queue number, and that whole
                // text is stored under "2094" in the map.
                PaymentMap = CreatePaymentMap(DraraRiaResx.lbl_reference_number + " " + lastUsedQueueNumber["2094"]);


                VMPaymentConfirmation viewModel = new VMPaymentConfirmation();
                viewModel.TopSection.Add(new Detail { Value = DraraRiaResx.you_are_about_to_request, Style = "ConfirmationTitle" });
                viewModel.TopSection.Add(new Detail { Value = DraraRiaResx.lbl_reference_number + " " + lastUsedQueueNumber["2094"], Style = "ConfirmationReference" });
                viewModel.BottomSection.Add(new Detail { Value = DraraRiaResx.visit_branch, Style = "Item1" });
                viewModel.BottomSection.Add(new Detail { Value = vm.BranchItemSelected.OptionText, Style = "Item2" });
                viewModel.BottomSection.Add(new Detail { Value = DraraRiaResx.queue_note, Style = "Item3" });

                // Display values for the review page, built from the current view-model values.
                // The date and time entries are prefixed with their localized labels.
                LorvaVel.Shared.BFDictionary<string, string> reviewPaymentAmtMap = new LorvaVel.Shared.BFDictionary<string, string>();
                reviewPaymentAmtMap.Add("Amount", vm.Amount.Value);
                reviewPaymentAmtMap.Add("TransactionDate", vm.QueueDate.Value.ToString());
                reviewPaymentAmtMap.Add("Currency", vm.CurrencyItemSelected.OptionValue);
                reviewPaymentAmtMap.Add("DisplayDate", $"{DraraRiaResx.lbl_date} {":"} {vm.QueueDate.Value}");
                reviewPaymentAmtMap.Add("DisplayTime", $"{DraraRiaResx.label_time} {":"} {vm.QueueTime.Value}");

                // Navigation parameters: the confirmation view model under "62", the display map
                // under "5", and the request map under "153".
                var dictionary = new Dictionary<string, object>
                    {
                        { "62", viewModel },
                        { "5", reviewPaymentAmtMap },
                        { "153", PaymentMap }
                    };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BranchQueueRequestReview", dictionary);
            });
        }
    }
    /// <summary>
    /// Builds the request map from the current selections. Any exception stops filling partway, and
    /// the map is returned with only the keys added before the failure.
    /// </summary>
    private BFDictionary<string, string> CreatePaymentMap(string lastUsedQueueNumber)
    {
        var paymentMap = new BFDictionary<string, string>();

        try
        {
            paymentMap.Add("1017", "62");
            paymentMap.Add("1235", "BRANCH_QUEUE_REQUEST");

            paymentMap["1680"] = vm.BranchItemSelected.OptionText;
            paymentMap["1047"] = vm.BranchItemSelected.OptionValue;
            paymentMap["2092"] = vm.ServiceItemSelected.OptionValue;
            paymentMap["1216"] = vm.CurrencyItemSelected.OptionValue;
            // The amount is stored in culture-invariant form, while the display map keeps the text
            // as the user entered it.
            paymentMap["1515"] = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
            DateTime.TryParseExact(vm.FormatedQueueDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime queueDate);
            paymentMap["2093"] = vm.FormatedQueueDate.Value;
            paymentMap["2091"] = vm.QueueTime.Value;
            paymentMap["1070"] = AppUtility.CurrentDate;
            paymentMap["2094"] = lastUsedQueueNumber;
        }
        catch (Exception)
        {
        }

        return paymentMap;
    }

    private bool ValidationForm()
    {
        return true;
    }
}
