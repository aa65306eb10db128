/*
 * Shows a loan repayment schedule built from a service response passed in through navigation, and
 * lets the user fetch a PDF copy of it. ApplyQueryAttributes stores the list found under query key
 * "2", and PopulateData turns it into view-model state: schedule rows plus the account number and
 * currency. OnNavigatedTo sets IsLoadedFirstTime, and after that later query applications no
 * longer repopulate the page. The download button sends the stored account number and currency to
 * the web service, and the completion handler saves and opens the returned file.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.PlatformConfiguration;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Loan;

public partial class LoanSchedule : ContentPage, IQueryAttributable
{
    LoanScheduleViewModel vm;
    public LoanSchedule(LoanScheduleViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        // The view model gets a reference to this page through ContentPage, and it is also the
        // binding source for the XAML.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;

    }
    private string _downloadFileName = string.Empty;
    private string _downloadFileContent = string.Empty;
    /// <summary>
    /// Starts as an empty list, so populating with no query data finds no records and shows the
    /// empty state.
    /// </summary>
    IList<BFDictionary<string, string>> parsedResponse = new List<BFDictionary<string, string>>();

    #region ApplyQueryAttributes Implementation

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Repopulates only until OnNavigatedTo marks the page loaded, so returning to the page
        // keeps the current list. The status bar colour is restored on every call.
        if (!vm.IsLoadedFirstTime)
        {
            // If key "2" is missing or holds another type, parsedResponse keeps its previous
            // value, which is an empty list at first.
            if (query != null &&
                   query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();

        }
        RestoreOriginalStatusBarColor();
    }
    #endregion
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        //Call PageLoad Event only on load
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Setting back Status Bar color.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
    public void InitializeUIElement()
    {
        PopulateData(parsedResponse);

    }
    #region ResponseLogic
    private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
    {
        // The list is cleared first, then replaced or set to null at the end of this method.
        vm.LoanScheduleList.Clear();

        ObservableCollection<LoanScheduleModel> loanScheduleList = new ObservableCollection<LoanScheduleModel>();

        // Records are told apart by key "1017": records with "121" become schedule rows, and the
        // one with "44" supplies the account details.
        if (parsedResponse.Any(x => x["1017"].Equals("121")))
        {
            IList<BFDictionary<string, string>> filteredResult = parsedResponse
                .Where(x => x["1017"].Equals("121"))
                .ToList();
            if (filteredResult != null)
            {
                foreach (BFDictionary<string, string> loanSelectedProduct in filteredResult)
                {
                    // A row whose "1105" is "PAID" in any letter case is coloured mediumGreen; any
                    // other value gets listgrid. Every amount is formatted for the currency in
                    // "1043" without the currency symbol.
                    loanScheduleList.Add(new LoanScheduleModel
                    {
                        AccountNumber = loanSelectedProduct["1031"],
                        AmountColor = loanSelectedProduct["1105"].Equals("PAID", StringComparison.OrdinalIgnoreCase) ? (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"] : (Color)AppUtility.MergedDictionaries["Colors"]["listgrid"],
                        PrincipalAmountDue = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2409"], loanSelectedProduct["1043"], showCurrency: false),
                        TotalAmountDue = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2411"], loanSelectedProduct["1043"], showCurrency: false),
                        InterestAmountDue = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2410"], loanSelectedProduct["1043"], showCurrency: false),
                        PaidAmount = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2412"], loanSelectedProduct["1043"], showCurrency: false),
                        PrincipalBalance = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2413"], loanSelectedProduct["1043"], showCurrency: false),
                        OverdueAmount = AppUtility.ConvertAmountToCurrencySpecific(loanSelectedProduct["2414"], loanSelectedProduct["1043"], showCurrency: false),
                        Currency = loanSelectedProduct["1043"],
                        Status = loanSelectedProduct["2250"],
                        ScheduleDate = loanSelectedProduct["2416"],

                    });
                }
            }
        }
        if (parsedResponse.Any(x => x["1017"].Equals("44")))
        {
            // Only the first "44" record is used. These values are later sent with the download
            // request.
            var filteredResult = parsedResponse.FirstOrDefault(x => x["1017"].Equals("44"));
            vm.AccountNumber = filteredResult["1031"];
            vm.AccountCurrency = filteredResult["1043"];
        }

        // With no "121" rows, the list becomes null, the empty flag is set and the no-transactions
        // message is shown.
        if (loanScheduleList.Count > 0)
        {
            vm.LoanScheduleList = loanScheduleList;
            vm.IsLoanScheduleResultEmpty = false;
            vm.ErrorMessage = string.Empty;
        }
        else
        {
            vm.LoanScheduleList = null;
            vm.IsLoanScheduleResultEmpty = true;
            vm.ErrorMessage = BankFlexResx.label_no_transactions;
        }
    }
    #endregion
    /// <summary>
    /// Sends a single-entry request with "1017" = "62" and format "PDF". If no "44" record was
    /// seen, the account fields keep whatever the view model already held. The loader shown here is
    /// hidden in NativeMBGetLoanScheduleDownloadCompleted.
    /// </summary>
    async void Button_Clicked(System.Object sender, System.EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestObject = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> parameters = new Dictionary<string, string>();

        parameters.Add("1017", "62");
        parameters.Add("1031", vm.AccountNumber);
        parameters.Add("1033", vm.AccountCurrency);
        parameters.Add("1284", "PDF");
        parameters.Add("1076", AppUtility.CustomerPhoneNum);
        parameters.Add("1283", AppUtility.FormatAddressForReport());
        parameters.Add("1575", AppUtility.CustomerName);
        parameters.Add("1620", "Printable");
        requestObject.Add(parameters);

        var rList = await AppUtility.WebServiceManager.NativeMBGetLoanScheduleDownloadAsync(requestObject);
        NativeMBGetLoanScheduleDownloadCompleted(rList);
    }


    public void NativeMBGetLoanScheduleDownloadCompleted(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> ServiceResponse = rList;
        // The response is searched only when Utility.CheckForException returns true.
        if (Utility.CheckForException(ServiceResponse, this))
        {
            if (ServiceResponse.Any(x => "25".Equals(x["1017"])))
            {

                // The Any check above guarantees at least one "25" record. Single throws if there
                // is more than one.
                BFDictionary<string, string> filteredResult = ServiceResponse.Single(x => "25".Equals(x["1017"]));
                if (filteredResult != null)
                {
                    DownloadDocument(filteredResult["1407"], filteredResult["1432"]);
                }
            }
        }
        // The loader is hidden whether or not a file was found.
        AppUtility.BankflexUtilityImpl?.HideLoader();


    }

    private async void DownloadDocument(string fileName, string fileContent)
    {
        // The name from "1407" is passed through ParseFileNameToSaveLocally before the file is
        // saved. The content from "1432" is passed on as received.
        _downloadFileName = AppUtility.ParseFileNameToSaveLocally(fileName);
        _downloadFileContent = fileContent;
        AppUtility.DownloadAndOpenFile(_downloadFileName, _downloadFileContent);
    }

}
