/*
 * Shows a bill payment transaction page. The constructor binds the page to its view model.
 * Navigation query values are copied into fields and pushed to the view model once, and the
 * transaction data then decides whether the recurring section shows and whether a commission
 * request runs. ApplyQueryAttributes and OnNavigatedTo share the view model's first-load flag, so
 * setup runs only until navigation completes. The commission lookup awaits a web service call and
 * passes its rows to NativeMBGetCommissionAmountIATResult, which sets the exchange rate text,
 * re-checks the form and hides the loader.
 */
#nullable enable
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Services.Interfaces; // namespace not in this program
//using LorvaVel.Corporate.Utils; // namespace not in this program
using LorvaVel.Corporate.ViewModel.BillPayment;
//using LorvaVel.Corporate.YesApp.AppUtil; // namespace not in this program
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.BillPayment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BillPaymentView : ContentPage, IQueryAttributable
{
	private Dictionary<string, string> transactionDataBundle;
	private string transactionParameter;
	private BillPaymentViewViewModel vm;
	private int maxDays;
	internal ContentPage _page;

	/// <summary>
	/// Gives the view model a reference to this page and makes it the binding context, so XAML
	/// bindings resolve against the supplied view model.
	/// </summary>
	public BillPaymentView(BillPaymentViewViewModel _vm)
	{
		InitializeComponent();

		vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    private string _searchKey = string.Empty;
	internal string otpId = string.Empty;
	BFDictionary<string, string> ScheduleData = new BFDictionary<string, string>();
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
        // Setup runs only while the first-load flag is clear; once OnNavigatedTo sets it, later
        // calls only restore the status bar colour.
        if (!vm.IsLoadedFirstTime)
		{
			if (query != null)
			{
				// Each entry is copied only when present with the expected type; otherwise the
				// field keeps its earlier value, so ScheduleData stays an empty dictionary and
				// transactionParameter stays null.
				if (query.ContainsKey("138")
                    && query["138"] is Dictionary<string, string>)
				{
					transactionDataBundle = query["138"] as Dictionary<string, string>;
				}
				if (query.ContainsKey("194")
                    && query["194"] is string)
				{
					transactionParameter = query["194"] as string;
				}
				if (query.ContainsKey("195")
                    && query["195"] is string)
				{
					_searchKey = query["195"] as string;
				}
				if (query.ContainsKey("197")
                    && query["197"] is LorvaVel.Shared.BFDictionary<string, string>)
				{
					ScheduleData = query["197"] as LorvaVel.Shared.BFDictionary<string, string>;
				}
			}
			InitializeUIElement();
		}
		RestoreOriginalStatusBarColor();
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
            // Any failure, such as a missing resource key or a value that is not a Color, is
            // swallowed and the current colour stays.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        vm.TransactionBundle = transactionDataBundle;
        vm.RedirectFrom = transactionParameter;
        Populate();
        // The recurring section shows only for a redirect from "Scheduled" that comes with
        // non-empty schedule data.
        if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled")
            && ScheduleData != null && ScheduleData.Count > 0)
        {
            RecurringBlock.IsVisible = true;
            RecurringButtonBlock.IsVisible = true;
            PopulateRecurring();
            // A "1307" value of "70" gives a future-dated transfer (IsRecurringTransfer false,
            // IsFutureDated true); any other value gives a recurring one.
            vm.IsRecurringTransfer = ScheduleData["1307"].Equals("70") ? false : true;
            vm.IsFutureDated = !vm.IsRecurringTransfer;
        }
        else
        {
            RecurringBlock.IsVisible = false;
            RecurringButtonBlock.IsVisible = false;
        }
        var status = vm.TransactionBundle["1105"];
        // Commission and rate are fetched only for these six status strings; any other status
        // skips the service call.
        if (status == "Waiting For Checker"
            || status == "Waiting For Authorisation"
            || status == "Waiting For Authorization"
            || status == "In Authorisation"
            || status == "Deauthorised"
            || status == "Decline")
        {
            GetCommissionAndEquivalentAmount();
        }
        // When reached through ApplyQueryAttributes, these subscriptions happen only on first
        // load, so each handler is attached once.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }

    public async void GetCommissionAndEquivalentAmount(IList<BFDictionary<string, string>> parsedResponse = null)
    {
        // A call is made only when "1127" is missing, empty or "Indicative", and then only if
        // "1171", "1078" and "1579" are all non-empty; if one of those is empty, the loader is
        // hidden instead.
        if (!vm.TransactionBundle.ContainsKey("1127")
                        || string.IsNullOrEmpty(vm.TransactionBundle["1127"])
                        || "Indicative".Equals(vm.TransactionBundle["1127"]))
        {
            if (string.IsNullOrEmpty(vm.TransactionBundle["1171"])
                || string.IsNullOrEmpty(vm.TransactionBundle["1078"])
                || string.IsNullOrEmpty(vm.TransactionBundle["1579"])
                )
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }
            else
            {
                // A single request dictionary re-keys transaction bundle fields into the service's
                // keys and adds a fixed operation name and "1017" value.
                ObservableCollection<Dictionary<string, string>> inputList = new ObservableCollection<Dictionary<string, string>>();
                var input1 = new Dictionary<string, string>();
                input1.Add("1253", "INSTRUCTION_HISTORY");
                input1.Add("1036", vm.TransactionBundle["1171"].ToString());
                input1.Add("1579", vm.TransactionBundle["1579"]);
                input1.Add("1731", vm.TransactionBundle["1216"]);
                input1.Add("1317", vm.TransactionBundle["1448"]);
                input1.Add("1078", vm.TransactionBundle["1078"]);
                input1.Add("1754", vm.TransactionBundle["1064"]);
                input1.Add("1017", "62");
                inputList.Add(input1);
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                NativeMBGetCommissionAmountIATResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(inputList));
            }
        }
        // Runs after the awaited call and its result handling, so the button state reflects any
        // newly set rate.
        vm.IsButtonEnable = ValidateForm();
    }

    public void NativeMBGetCommissionAmountIATResult(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        try
        {
            if (!vm.HasException(rs))
            {
                // Only the first row whose "1017" is "102" sets the rate, shown as "converted
                // amount of one unit = converted rate"; returning here still runs the finally
                // block.
                if (rs.Any(x => x["1017"].Equals("102")))
                {
                    var response = rs.First(x => x["1017"].Equals("102"));
                    vm.ExchangeRate = $"{string.Format("{0:0,0}", AppUtility.ConvertAmountToCurrencySpecific("1", response["1562"], false, true))} = {string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(response["1071"], response["1561"]))}";
                    return;
                }
            }
            // Rows carrying an exception go to Utility.CheckForException; rows with neither an
            // exception nor a match change only what the finally block updates.
            if (vm.HasException(rs))
            {
                Utility.CheckForException(rs, this);
            }
        }
        finally
        {
            // Runs on every path, including the early return, so the button is re-validated and
            // the loader shown before the call is hidden.
            vm.IsButtonEnable = ValidateForm();
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }
}
