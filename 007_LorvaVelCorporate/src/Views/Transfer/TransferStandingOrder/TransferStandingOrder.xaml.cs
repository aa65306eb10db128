/*
 * Lists standing orders and leads on to creating or viewing one. Response rows arrive under "2",
 * are kept on the view model, and each row tagged TRANSFER_STANDING_ORDER becomes a
 * TransferStandingOrderModel for display. Tapping a row copies its model into an OrderDetailModel
 * and opens OrderDetails with it under "170". New first asks the service to prepare an own-account
 * transfer screen, then opens StandingOrder with that answer under "2", but only if the check
 * finds no error.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

/// <summary>
/// The standing orders of the customer (absent from the tree, written from its callers): TransferList
/// and PushOpenTransferStandingOrder hand it the answer of GetTransferStandingOrdersforCustomer ("2");
/// a tapped order opens OrderDetails ("170"), where it can be cancelled; New opens the standing-order form
/// with the accounts the bank prepares for an own-account transfer ("2").
/// </summary>
public partial class TransferStandingOrder : ContentPage, IQueryAttributable
{
    private readonly VMTransferStandingOrder vm;

    public TransferStandingOrder(VMTransferStandingOrder vm)
    {
        InitializeComponent();
        this.vm = vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A missing key or a value of another type leaves the previous list in place.
        if (query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> response)
        {
            // The full response, with rows of every type, is kept, while the data source holds
            // only the standing orders.
            vm.ParsedResponse = response;
            vm.TransferStandingOrderDataSource = response.Where(x => "TRANSFER_STANDING_ORDER".Equals(x["1017"])).Select(ToModel).ToList();
        }
    }

    /// <summary>One row: 1903 the order's reference, 1078/1058 the accounts, 1051 the receiver, 1070 the start,
    /// 1337 the end, 1307 the frequency code followed by the two-digit day, 1067 the note.</summary>
    private static TransferStandingOrderModel ToModel(BFDictionary<string, string> values)
    {
        // The row is copied so that padding leaves the caller's row unchanged. Each expected key
        // that is missing gets an empty string, so the indexers below cannot throw.
        var row = new Dictionary<string, string>(values);
        foreach (var key in new[] { "1903", "1439", "1036", "1043", "1078", "1058", "1051", "1070", "1337", "1307", "1067" })
            row.TryAdd(key, string.Empty);
        // The last two characters become the day: "XY15" gives Frequency "XY" and
        // FREQUENCY_BY_MONTH "15". A value of two characters or fewer, such as "15", stays whole
        // as Frequency with an empty day.
        var frequency = row["1307"];
        return new TransferStandingOrderModel
        {
            STANDINGORDERREFERENCENUMBER = row["1903"],
            InstructionID = row["1439"],
            Amount = AppUtility.ConvertAmountToCurrencySpecific(row["1036"], row["1043"]),
            Currency = row["1043"],
            DEBIT_ACCOUNT_NUMBER = row["1078"],
            CREDIT_ACCOUNT = row["1058"],
            RECEIVER_ACCOUNT_NAME = row["1051"],
            TransferInfo = row["1078"] + " > " + row["1058"],
            TransferDate = row["1070"],
            RECURRING_DATE = row["1070"],
            END_DATE = row["1337"],
            Frequency = frequency.Length > 2 ? frequency[..^2] : frequency,
            FREQUENCY_BY_MONTH = frequency.Length > 2 ? frequency[^2..] : string.Empty,
            Description = row["1067"],
        };
    }

    private async void NewStandingOrder_Clicked(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var request = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "INTER_ACCOUNT_TRANSFER" } }
        };
        var response = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The page changes only when the check passes; otherwise the page stays, with the error
        // left to the check.
        if (Common.Utility.CheckForException(response, this))
        {
            AppUtility.BankflexUtilityImpl?.NavigateToAsync("StandingOrder", new Dictionary<string, object> { { "2", response } });
        }
    }

    private void StandingOrder_Tapped(object sender, TappedEventArgs e)
    {
        // A tap on anything not bound to a standing-order row does nothing.
        if ((sender as BindableObject)?.BindingContext is not TransferStandingOrderModel order)
            return;
        // StartOn and RecurringDate both carry the row's 1070 value, and RecurringDay is the day
        // split off in ToModel.
        var detail = new OrderDetailModel
        {
            ReferenceNumber = order.STANDINGORDERREFERENCENUMBER,
            Amount = order.Amount,
            RecurringDate = order.RECURRING_DATE,
            RecurringDay = order.FREQUENCY_BY_MONTH,
            AccountFrom = order.DEBIT_ACCOUNT_NUMBER,
            AccountTo = order.CREDIT_ACCOUNT,
            ReceiverName = order.RECEIVER_ACCOUNT_NAME,
            Frequency = order.Frequency,
            StartOn = order.RECURRING_DATE,
            EndOn = order.END_DATE,
            Note = order.Description,
        };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("OrderDetails", new Dictionary<string, object> { { "170", detail } });
    }
}
