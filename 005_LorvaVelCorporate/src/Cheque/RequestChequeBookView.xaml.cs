/*
 * Shows one cheque book request instruction for authorisation review and can open that
 * instruction's authorisation history. On the first navigation, ApplyQueryAttributes reads a
 * string dictionary of transaction fields, a redirect parameter and a search key from the query.
 * It then calls InitializeUIElement, which hands these to the view model, and Populate, which
 * copies fields into bound properties and derives status text and colours. OnNavigatedTo then sets
 * the view model's IsLoadedFirstTime flag, so later returns to the page skip repopulation. A
 * button sends a web service request built from the bundle and, on a valid response, navigates to
 * the history page with the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection.Metadata;
using Microsoft.Maui.Platform;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
//using LorvaVel.Shared.ViewModel; // namespace not in this program
using LorvaVel.Shared.Common;
using LorvaVel.Corporate.ViewModel.ChequeBook;
//using LorvaVel.Shared.ViewModel.ChequeBook; // namespace not in this program
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate.Cheque;

public partial class RequestChequeBookView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Injected view model used as the binding context; its IsLoadedFirstTime flag decides whether
    /// query data is applied again.
    /// </summary>
    private RequestChequeBookViewViewModel vm;

    /// <summary>
    /// Field values keyed by numeric string codes, taken from query key "138"; Populate indexes it
    /// directly, so it must be set and hold every key Populate reads.
    /// </summary>
    Dictionary<string, string> transactionDataBundle;

    string transactionParameter;
    
    private string _searchKey = string.Empty;

    public RequestChequeBookView(RequestChequeBookViewViewModel _vm)
    {

        InitializeComponent();

        vm = _vm;

        vm.RemoveSafeAreaInset(this);

        this.BindingContext = vm;

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Population runs only until OnNavigatedTo sets IsLoadedFirstTime, but the status bar
        // colour below is restored on every call.
        if (!vm.IsLoadedFirstTime)
        {
            if(query != null)
            {
                // Each value is taken only when present with the expected type; otherwise the
                // field keeps its previous value, which for the bundle is null on first load.
                if(query.ContainsKey("138") && query["138"] is Dictionary<string, string>)
                {
                    transactionDataBundle = query["138"] as Dictionary<string, string>;
                }
                if(query.ContainsKey("194") && query["194"] is string)
                {
                    transactionParameter = query["194"] as string;
                }
                if (query.ContainsKey("195") && query["195"] is string)
                {
                    _searchKey = query["195"] as string;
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
            AppUtility.BankflexUtilityImpl.HideLoader();
        }

    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing "lipstick" key or a non-Color value throws,
            // and the catch leaves the current colour unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception)
        {
            
        }
    }

    public void InitializeUIElement()
    {                
        // The bundle and redirect value must be assigned before Populate, which reads the same
        // bundle.
        vm.TransactionBundle = transactionDataBundle;

        vm.RedirectFrom = transactionParameter;

        Populate();
    }


    void Populate()
    {

        Dictionary<string, string> transactionVersionDetailsDatabundle = transactionDataBundle;

        // The indexer throws KeyNotFoundException for any absent code, so each key read here must
        // be present.
        vm.SelectAccountNumber = transactionVersionDetailsDatabundle["1930"];

        vm.SelectAccountCurrency = transactionVersionDetailsDatabundle["2347"];
        vm.NoOfCheques = transactionVersionDetailsDatabundle["2349"];

   
            vm.DeliveryOption = Convert.ToString(transactionVersionDetailsDatabundle["2348"]);

        vm.TypeOfChequebook = transactionVersionDetailsDatabundle["1681"];



        vm.TransactionStatusDisplay = Common.Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transactionVersionDetailsDatabundle["2324"]), Convert.ToString(transactionVersionDetailsDatabundle["1445"]));



        // Field 1547 is split on "|±|" and the third segment selects the colour; for "a|±|b|±|c"
        // that is "c", and fewer than three segments throws IndexOutOfRangeException.
        string[] statusVal = transactionVersionDetailsDatabundle["1547"].Split("|±|");
        vm.InstructionStatusColor = Common.Utility.GetInstructionStatusForAuthorizationListColor(statusVal[2]);


        
        // The flag passed to GetTransactionStatus is true for the listed beneficiary, card-setting
        // and stop-cheque types and false for loan and letter-of-credit types. Any other type gets
        // true only when field 1078 is null or empty, so a type "X" with an empty 1078 yields
        // true.
        bool status = false;
        if ((transactionVersionDetailsDatabundle["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") ||
                                        transactionVersionDetailsDatabundle["1444"].Equals("CARD_SETTING")) || transactionVersionDetailsDatabundle["1444"].Equals("STOP_CHEQUE_REQUEST"))
        {
            status = true;

        }
        else if (transactionVersionDetailsDatabundle["1444"].Equals("APPLY_FOR_LOAN")
             || transactionVersionDetailsDatabundle["1235"].Equals("APPLY_FOR_LOAN")
             || transactionVersionDetailsDatabundle["1444"].Contains("LETTER_OF_CREDIT")
             || transactionVersionDetailsDatabundle["1444"].Contains("CLOSE_LETTER_OF_CREDIT")
             || transactionVersionDetailsDatabundle["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE"))
        {
            status = false;
        }
        else
        {
            status = string.IsNullOrEmpty(transactionVersionDetailsDatabundle["1078"]) ? true : false;
        }

        // Both the status text and its colour are derived from the raw, unsplit field 1547.
        vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(transactionVersionDetailsDatabundle["1547"], status);

        vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(transactionVersionDetailsDatabundle["1547"]);
    }

    void btnApprove_Click(System.Object sender, System.EventArgs e)
    {
    }

    void btnRevert_Click(System.Object sender, System.EventArgs e)
    {
    }

    void btnDecline_Clicked(System.Object sender, System.EventArgs e)
    {
    }

    void Button_Clicked(System.Object sender, System.EventArgs e)
    {
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }

    async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {

        // The loader shown here is hidden in the completion handler once the awaited call returns.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var lst = new ObservableCollection<Dictionary<string, string>>();
        // The request list carries a single map built from the current bundle.
        lst.Add(CreateMap());

        var rsList = await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(lst);
        NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(rsList);
    }
    
    void NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(IList<BFDictionary<string, string>> rsList)
    {

        IList<BFDictionary<string, string>> parsedResponse = rsList;

        // The loader is hidden whatever the outcome; an invalid response ends the flow here with
        // no navigation.
        bool isValidResponse = Common.Utility.CheckForException(parsedResponse);

        AppUtility.BankflexUtilityImpl?.HideLoader();

        if (isValidResponse)
        {
            // Navigation is marshalled to the main thread, and the parsed response is passed under
            // key "2" for the history page.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Dictionary<string, object> data = new Dictionary<string, object>
            {
                {"2", parsedResponse}
            };

                AppUtility.BankflexUtilityImpl?.NavigateToAsync("InstructionAuthorisationHistory", data);
   
            });

        }
    }

    BFDictionary<string, string> CreateMap()
    {
        BFDictionary<string, string> dic = new BFDictionary<string, string>(2);

        // Fixed code "1017" is sent with "22". The four copied fields fall back to an empty string
        // when absent, so unlike Populate a missing key does not throw here.
        dic.Add("1017", "22");
        dic.Add("1439", transactionDataBundle.ContainsKey("1439") ? transactionDataBundle["1439"] : string.Empty);
        dic.Add("1440", transactionDataBundle.ContainsKey("1440") ? transactionDataBundle["1440"] : string.Empty);
        dic.Add("1239", transactionDataBundle.ContainsKey("1239") ? transactionDataBundle["1239"] : string.Empty);
        dic.Add("1318", transactionDataBundle.ContainsKey("1318") ? transactionDataBundle["1318"] : string.Empty);

        return dic;
    }

 
}
