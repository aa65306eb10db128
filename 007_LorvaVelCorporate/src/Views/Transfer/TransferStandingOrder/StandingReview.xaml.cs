using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

/// <summary>
/// The review of a new standing order, absent from the tree: shows what StandingOrder hands on ("63": the
/// review model with its payment map), confirms with the PIN and sends the map with the own-account create
/// call (a "Recurring" transfer, which the bank books as a standing order); its answer is told through
/// VMStandingReview's pop-up, whose OK opens the standing-order list again.
/// </summary>
public partial class StandingReview : ContentPage, IQueryAttributable
{
    private readonly VMStandingReview _vm;
    private ContentPage _pinPage;
    private Action _onError;

    public StandingReview(VMStandingReview vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!query.TryGetValue("63", out var value) || value is not ReviewDataModel review)
        {
            return;
        }
        var map = review.PaymentMap;
        _vm.ReviewDataModel = review;
        _vm.CommitValues = map;
        _vm.StandingOrderName = map["1298"];
        _vm.SourceAccountNumber = AppUtility.FormatAccountNumberForDisplay(review.SourceAccountNumber);
        _vm.DestinationAccountNumber = AppUtility.FormatAccountNumberForDisplay(review.ToAccountNumber);
        _vm.ReceiverName = review.ReceiverName;
        _vm.Amount = review.Amount;
        _vm.Currency = review.Currency;
        // 1307 is the frequency code followed by the two-digit day.
        _vm.Frequency = review.Type + " (" + map["1307"][^2..] + ")";
        _vm.RecurringDate = Display(map["1302"]);
        _vm.EndOn = Display(map["1337"]);
        _vm.Notes = review.Notes;
        _vm.Fee = review.Fee;
        _vm.isShowRate = review.IsShowRate;
        _vm.HighPriorityCurr = review.HighPriorityCurr;
        _vm.LowPriorityCurr = review.LowPriorityCurr;
    }

    private static string Display(string date) =>
        DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture) : string.Empty;

    private void btnConfirm_Clicked(object sender, EventArgs e)
    {
        _pinPage = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1);
    }

    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        _onError = onError;
        PerformCreation(pinCode);
    }

    private async void PerformCreation(string pinCode)
    {
        var request = new Dictionary<string, string>(_vm.CommitValues)
        {
            ["1017"] = "62", ["1253"] = "INTER_ACCOUNT_TRANSFER", ["1626"] = pinCode, ["1625"] = string.Empty,
        };
        var response = await AppUtility.WebServiceManager.NativeMBPerformInterAccountTransferForCreateAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(response, _pinPage ?? this))
        {
            _onError?.Invoke();
            return;
        }
        if (_pinPage != null && Navigation.NavigationStack.LastOrDefault() == _pinPage)
        {
            await Navigation.PopAsync();
        }
        // The instruction the bank booked (50): its reference and status (waiting for the checker, or processed).
        var booked = response.FirstOrDefault(x => "50".Equals(x.GetValueOrDefault("1017")));
        _vm.ShowPopUp(AppUtility.GetResouceValueForChannel("bankflex"),
            $"{_vm.StandingOrderName}: {_vm.Amount}, {booked?.GetValueOrDefault("1060")} ({booked?.GetValueOrDefault("1473")})", BankFlexResx.btnOk);
    }
}
