using System.Collections.ObjectModel;
using System.Globalization;
using Com.DraraRia.Common.Utils;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

/// <summary>
/// The members of the standing-order form that StandingOrder.xaml.cs uses and the tree lacks, written from
/// its view model (VMStandingOrder) and the own-account form beside it: the constructor, the accounts,
/// frequencies and days the form offers (from the transfer screen's answer the list page hands over, "2"),
/// the dates picked, the pricing the amount renderer calls (Amount_textChanged, GetCommissionAndEquivalentAmount)
/// and Continue to StandingReview with the payment map.
/// </summary>
public partial class StandingOrder
{
    private readonly VMStandingOrder vm;

    public StandingOrder(VMStandingOrder _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime || !query.TryGetValue("2", out var answer) || answer is not IList<BFDictionary<string, string>> response)
        {
            return;
        }
        vm.IsLoadedFirstTime = true;
        vm.ParsedResponse = response;
        vm.AllAccountList = response.Where(x => "44".Equals(x["1017"])).ToList();
        vm.EquivalentDataBundle = response.Where(x => DeviceConstants.EQUIVALENT_USD_AMOUNT_BUNDLE.Equals(x["1017"])).ToList();
        vm.FromAccountList = AppUtility.CreateFromAccountDropDownModel(response);
        vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);

        // As the other transfer forms: "MONTHLY=M;WEEKLY=W", entries without a label resource skipped.
        var frequencies = new ObservableCollection<PopupDropDownModel>();
        foreach (var item in AppUtility.RecurringFrequency.Split(';').Select(each => each.Split('=')))
        {
            if (item.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + item[0]))
                frequencies.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + item[0]), item[1]));
        }
        vm.FrequencyItemsSource = frequencies;
        ddlFrequency.textChanged += Frequency_textChanged;

        // The order starts on the business day after today at the earliest (the picker's lower bound).
        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var today);
        vm.startDateRecurring = today.AddDays(1);
        var startPicker = RecurringDate.FindByName<CustomDatePicker>("customDate");
        startPicker.DateSelected += StartDate_DateSelected;
        startPicker.OnClearDate += (sender, e) => { vm.IsCalendarCancelButtonClicked = e.ClearButtonClicked; vm.IsButtonEnable = ValidateForm(); };
        var endPicker = endDate.FindByName<CustomDatePicker>("customDate");
        endPicker.DateSelected += EndDate_DateSelected;
        endPicker.DateSelected += EndDateChosen;
        endPicker.OnClearDate += (sender, e) => vm.IsEndDateCalendarCancelButtonClicked = e.ClearButtonClicked;

        txtStandingOrderName.textChanged += (sender, e) => vm.IsButtonEnable = ValidateForm();
        txtNote.textChanged += (sender, e) => vm.IsButtonEnable = ValidateForm();
        ddlTransferTo.textChanged += (sender, e) => GetCommissionAndEquivalentAmount();
        ddlRecurringDay.textChanged += (sender, e) => vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>The row (44) of the account chosen to pay from.</summary>
    private BFDictionary<string, string> GetSelectedFromAccountBundle()
    {
        return vm.AllAccountList.First(i => i["1031"].Equals(vm.TransferFromItemSelected.AccountNumber));
    }

    /// <summary>The days a chosen frequency recurs on: the day of the week (1-7) for a weekly one, else of the month.</summary>
    private void Frequency_textChanged(object sender, EventArgs e)
    {
        var days = "W".Equals(vm.FrequencyItemSelected.OptionValue) ? 7 : 31;
        vm.RecurringDayItemsSource = new ObservableCollection<PopupDropDownModel>(
            Enumerable.Range(1, days).Select(d => new PopupDropDownModel(d.ToString(CultureInfo.InvariantCulture), d.ToString(CultureInfo.InvariantCulture))));
        vm.RecurringDay.Value = string.Empty;
        vm.RecurringDayItemSelected = new PopupDropDownModel();
        vm.IsButtonEnable = ValidateForm();
    }

    private void StartDate_DateSelected(object sender, DateChangedEventArgs e)
    {
        var date = e.NewDate ?? vm.startDateRecurring;
        vm.RDateStart.Value = date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        vm.RecurringDateStart.Value = date.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
        vm.IsStartDateSet = true;
        vm.IsButtonEnable = ValidateForm();
    }

    private void EndDateChosen(object sender, DateChangedEventArgs e)
    {
        if (e.NewDate is DateTime date)
        {
            vm.RDateEnd.Value = date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            vm.RecurringDateEnd.Value = date.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The amount renderer calls this (with nulls) after the amount is typed, before the pricing.</summary>
    public void Amount_textChanged(object sender, EventArgs e)
    {
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// Prices the order as the bank will book it (102: the credit amount, the rate and the fee) once both
    /// accounts and an amount are given; the amount renderer calls it after the amount is typed.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        if (string.IsNullOrEmpty(vm.Amount.Value) || string.IsNullOrEmpty(vm.TransferFromItemSelected.AccountNumber)
            || string.IsNullOrEmpty(vm.TransferToItemSelected.AccountNumber))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            vm.IsButtonEnable = ValidateForm();
            return;
        }
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new()
            {
                { "1017", "62" }, { "1253", "INTER_ACCOUNT_TRANSFER" }, { "1036", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value) },
                { "1731", vm.TransferFromItemSelected.Currency }, { "1078", vm.TransferFromItemSelected.AccountNumber },
                { "1754", vm.TransferFromItemSelected.Currency }, { "2309", vm.TransferToItemSelected.Currency },
            }
        };
        var response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var quote = response.FirstOrDefault(x => "102".Equals(x["1017"]));
        if (Utility.CheckForException(response, this) && quote != null)
        {
            vm.ExchangeRate = quote["1071"];
            vm.HighPriorityCurr = quote["1561"];
            vm.LowPriorityCurr = quote["1562"];
            vm.EquivalentAmount = quote["1073"];
            vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(quote["1073"], quote["1086"]);
            vm.isCrossCurr = !quote["1085"].Equals(quote["1086"]);
            vm.DisplayRateConversion = string.Format("{0} = {1}", AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr),
                AppUtility.ConvertExchangeRateToCurrencySpecific(quote["1071"], vm.HighPriorityCurr));
            vm.TransferFeeAmount = quote["1756"];
            vm.TransferFee = BankFlexResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(quote["1756"], quote["1085"]);
            vm.TransferFeeVisible = AppUtility.TryCastToDecimal(quote["1756"]) > 0;
        }
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>Continue: the order, checked, goes to its review with the payment map ("63").</summary>
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        if (!ValidateForm())
        {
            vm.IsButtonEnable = false;
            return;
        }
        var map = createPaymentMap();
        if (map == null)
            return;
        var review = new ReviewDataModel
        {
            PaymentMap = map,
            SourceAccountNumber = vm.TransferFromItemSelected.AccountNumber,
            ToAccountNumber = vm.TransferToItemSelected.AccountNumber,
            ReceiverName = vm.TransferToItemSelected.OptionText,
            Amount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, vm.TransferFromItemSelected.Currency),
            Currency = vm.TransferFromItemSelected.Currency,
            Type = vm.Frequency.Value,
            Notes = vm.Notes.Value,
            Fee = vm.TransferFeeAmount,
            IsShowRate = vm.isShowRate,
            DisplayRate = vm.isShowRate ? BankFlexResx.label_rate + " " + vm.DisplayRateConversion : string.Empty,
            DisplayAmount = vm.EquiAmount,
            HighPriorityCurr = vm.HighPriorityCurr,
            LowPriorityCurr = vm.LowPriorityCurr,
        };
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("StandingReview", new Dictionary<string, object> { { "63", review } }, nameof(btnContinue_Clicked));
    }
}
