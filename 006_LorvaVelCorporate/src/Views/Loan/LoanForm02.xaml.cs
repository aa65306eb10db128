using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Loan;

/// <summary>
/// The loan application form (absent from the tree; written over LoanForm02ViewModel): the product, its currency
/// and amount, the rate, the duration and its unit, the repayment frequency and a comment, checked against the
/// limits of the product the bank offers (GetLoanApplicationDetails, "2"); Next goes on to ReviewLoan with the
/// application. Opened by the side menu's and More's loan entries, LoanForm01 and PushOpenLoanForm02, and with a
/// returned application ("100") by MaintainAuthorization.
/// </summary>
public partial class LoanForm02 : ContentPage, IQueryAttributable
{
    private readonly LoanForm02ViewModel vm;
    private Dictionary<string, string> returnedApplication;

    public LoanForm02(LoanForm02ViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query.TryGetValue("2", out var rows) && rows is IList<BFDictionary<string, string>> parsedResponse)
            {
                vm.ParsedResponse = parsedResponse;
            }
            if (query.TryGetValue("100", out var application) && application is Dictionary<string, string> loanMap)
            {
                returnedApplication = loanMap;
            }
            InitializeUIElement();
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    /// <summary>The bank's loan products (97), their currencies and amounts (98) and the repayment frequencies (2308).</summary>
    private void InitializeUIElement()
    {
        vm.LoanProductList = vm.ParsedResponse.Where(x => "97".Equals(x["1017"])).ToList();
        vm.LoanTypeCurrencyList = vm.ParsedResponse.Where(x => "98".Equals(x["1017"])).ToList();
        vm.RepaymentList = vm.ParsedResponse.Where(x => "2308".Equals(x["1017"])).ToList();
        vm.LoanItemsSource = new ObservableCollection<PopupDropDownModel>(vm.LoanProductList.Select(x => new PopupDropDownModel(x["1149"], x["1822"])));
        vm.RepaymentItemsSource = new ObservableCollection<PopupDropDownModel>(vm.RepaymentList.Select(x => new PopupDropDownModel(x["1149"], x["1198"])));
        vm.DurationTypeItemsSource = new ObservableCollection<PopupDropDownModel>
        {
            new PopupDropDownModel(BankFlexResx.label_months, "MONTH"),
            new PopupDropDownModel(DraraRiaResx.label_years, "YEAR"),
        };
        vm.NavigationAction = () => Navigation.PopAsync();
        if (returnedApplication != null)
        {
            // The application the authoriser sent back, filled in again to be changed and sent anew.
            string Get(string key) => returnedApplication.GetValueOrDefault(key) ?? string.Empty;
            vm.LoanItemSelected = vm.LoanItemsSource.FirstOrDefault(x => x.OptionValue == Get("1737")) ?? vm.LoanItemSelected;
            vm.PaymentCurrencyItemSelected = vm.PaymentCurrencyItemsSource.FirstOrDefault(x => x.OptionValue == Get("1043")) ?? vm.PaymentCurrencyItemSelected;
            vm.DurationTypeItemsSelected = vm.DurationTypeItemsSource.FirstOrDefault(x => x.OptionValue == Get("2352")) ?? vm.DurationTypeItemsSelected;
            vm.Amount.Value = Get("1036");
            vm.LoanRate.Value = Get("1290");
            vm.LoanDuration.Value = Get("1636");
            vm.Comment.Value = Get("1067");
        }
    }

    private void AmountEntry_onUnfoucused(object sender, EventArgs e) => AmountUnfocused();

    /// <summary>The amount typed (the amount renderer calls this too) checked against the chosen product's limits in its currency.</summary>
    public void AmountUnfocused()
    {
        var amount = AppUtility.TryCastToDecimal(Utility.ConvertToCultureInvariantAmount(vm.Amount.Value ?? string.Empty));
        vm.Amount.IsNotValid = string.IsNullOrEmpty(vm.Amount.Value) || amount < vm.MinBal || amount > vm.MaxBal;
    }

    /// <summary>Every field given and within the product's limits; the rate and duration marks show what is outside them.</summary>
    private bool ValidateForm()
    {
        AmountUnfocused();
        var rate = AppUtility.TryCastToDouble(vm.LoanRate.Value);
        // Like IsDurationValid, IsRateValid is true when its message shows.
        vm.IsRateValid = string.IsNullOrEmpty(vm.LoanRate.Value) || rate < AppUtility.TryCastToDouble(vm.MinRate) || rate > AppUtility.TryCastToDouble(vm.MaxRate);
        vm.RateValidationMsg = vm.IsRateValid ? $"{BankFlexResx.label_interest_rate}: {vm.MinRate} - {vm.MaxRate} %" : string.Empty;
        var durationValid = !string.IsNullOrEmpty(vm.LoanDuration.Value) && vm.IsLoanDurationValid(vm.LoanDuration.Value);
        return !string.IsNullOrEmpty(vm.loanProductID) && !string.IsNullOrEmpty(vm.PaymentCurrencyItemSelected.OptionValue) && !vm.Amount.IsNotValid
            && !vm.IsRateValid && durationValid && !string.IsNullOrEmpty(vm.RepaymentItemsSelected.OptionValue);
    }

    private void Next_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()) || !ValidateForm())
        {
            return;
        }
        var application = new BFDictionary<string, string>
        {
            ["1253"] = "APPLY_FOR_LOAN",
            ["1737"] = vm.loanProductID,
            ["1589"] = vm.LoanType.Value,
            ["1036"] = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value),
            ["1043"] = vm.PaymentCurrencyItemSelected.OptionValue,
            ["1290"] = vm.LoanRate.Value,
            ["1636"] = vm.LoanDuration.Value,
            ["2352"] = vm.DurationTypeItemsSelected.OptionValue,
            ["1629"] = vm.RepaymentItemsSelected.OptionValue,
            ["1067"] = vm.Comment.Value ?? string.Empty,
            ["1440"] = returnedApplication?.GetValueOrDefault("1440") ?? string.Empty,
        };
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("ReviewLoan", new Dictionary<string, object> { { "2", application } });
    }
}
