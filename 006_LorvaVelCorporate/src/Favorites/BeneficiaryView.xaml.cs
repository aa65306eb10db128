/*
 * Shows a read-only detail page for one beneficiary instruction, whose fields arrive as a string
 * dictionary under the Shell query key "2". ApplyQueryAttributes stores that dictionary and fills
 * the view model from it by numeric string keys. It does this only while vm.IsLoadedFirstTime is
 * false, and OnNavigatedTo sets that flag, so returning to the page does not fill it again. A
 * button builds a request from the same dictionary and calls the web service. It pushes the
 * authorisation history screen when Utility.CheckForException returns true.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel.Communication;
namespace LorvaVel.Corporate.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BeneficiaryView : ContentPage, IQueryAttributable
{    
    /// <summary>
    /// The injected view model is the page's BindingContext. It also carries the IsLoadedFirstTime
    /// flag, which both lifecycle methods read.
    /// </summary>
    BeneficiaryViewViewModel vm = null!;       
    internal ContentPage _page;
    /// <summary>
    /// Set only from query key "2". Every field this page shows and every request value is read
    /// from it by key.
    /// </summary>
    private Dictionary<string, string> _paymentMap;
    internal string otpId = string.Empty;    

    /// <summary>
    /// The view model gets a reference to this page and becomes its BindingContext, so the XAML
    /// bindings read the properties that PopulateViewData sets.
    /// </summary>
    public BeneficiaryView(BeneficiaryViewViewModel _vm)
	{
	
		InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    /* Passing data from prev page to this page */
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Skips repopulating once OnNavigatedTo has set the flag, so values set on the first load
        // are not overwritten.
        if (!vm.IsLoadedFirstTime)
        {
            // The type pattern check ensures the following cast cannot produce null.
            if (query != null && query.ContainsKey("2") && query["2"] is Dictionary<string,string>)
            {
                _paymentMap = query["2"] as Dictionary<string, string>;
            }           
            InitializeUIElement();
        }
        // Runs on every call, including calls after the first load, so the status bar colour is
        // reset each time.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if(!vm.IsLoadedFirstTime)
        {
            /// Using flag to avoid multiple calls of navigatedTo
            /// page appear event fires whenever page is visible, includes back navigation as well
            /// Hence using flag
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }

    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // If the "Colors" dictionary or the "lipstick" key is missing, or the value is not a
            // Color, the empty catch leaves the current colour unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch 
        {

        }
    }


    /// <summary>
    /// Initialize data in UI element based on page type
    /// </summary>
    public void InitializeUIElement()
    {
        // Key "1235" selects the layout. The three local types and the three overseas types each
        // set the type flags before PopulateViewData reads them. Any other value leaves the view
        // model untouched.
        switch (_paymentMap["1235"])
        {
            case "MAINTAIN_ORDINARY_BENEFICIARY":
            case "SETUP_ORDINARY_BENEFICIARY":
            case "DELETE_DOMESTIC_BENEFICIARY":
                {
                    // When key "2356" equals AppUtility.BankBranchBIC, the header uses the
                    // dalnevan banks text. Otherwise it uses the local banks text.
                    vm.HeaderText = AppUtility.BankBranchBIC.Equals(_paymentMap["2356"]) ? DraraRiaResx.dalnevan_banks_beneficiary : DraraRiaResx.local_banks_beneficiary;
                    vm.IsLocalTypeSelected = true;
                    vm.IsOverseasTypeSelected = false;
                    PopulateViewData();
                    break;
                }
            case "MAINTAIN_OVERSEAS_BENEFICIARY":
            case "SETUP_OVERSEAS_BENEFICIARY":
            case "DELETE_OVERSEAS_BENEFICIARY":
                {
                    vm.IsLocalTypeSelected = false;
                    vm.IsOverseasTypeSelected = true;
                    vm.HeaderText = DraraRiaResx.international_beneficiary;
                    PopulateViewData();
                    break;
                }

        }
    }

    private void PopulateViewData()
    {
        // Key "2273" is also shown as IbanNumber in the overseas branch.
        vm.BeneficiaryAccountNumber = _paymentMap["2273"];

        vm.BeneficiaryName = _paymentMap["1051"];

        //// Below Attributes are used For Bind Text In UI
        vm.IsTypeSelected = true;

        vm.ForReference = _paymentMap["1067"];
        vm.IsReferenceNotEmpty = !string.IsNullOrEmpty(vm.ForReference);

        if (_paymentMap != null)
        {
            // Relies on the IsLocalTypeSelected value that InitializeUIElement set just before
            // this call.
            if (vm.IsLocalTypeSelected == true)
            {
                //// Email Param Added For Maintain Beneficiary
                if (!string.IsNullOrEmpty(_paymentMap["1675"]))
                {
                    // Because this is set only when the value is non-empty, an empty "1675" leaves
                    // EmailAddress and IsEmailNotEmpty at whatever the view model already held.
                    vm.EmailAddress = _paymentMap["1675"];
                    //// Below Attributes are used For Bind Text In UI
                    vm.IsEmailNotEmpty = !string.IsNullOrEmpty(vm.EmailAddress);
                }

                vm.BeneficiaryBankName = _paymentMap["1055"];                
                vm.IsLocalTypeSelected = true;
            }
            else
            {
                vm.IsLocalTypeSelected = false;
                vm.IsOverseasTypeSelected = true;
                vm.OverseasBeneficiaryName = _paymentMap["1051"];
                vm.OverseasAddress = _paymentMap["1386"];
                vm.Country = _paymentMap["1361"];
                vm.BankSwift = _paymentMap["1054"];

                //// Added Iban Number And Intermediary BankSwift Param For Maintain International Beneficiary
                vm.IbanNumber = _paymentMap["2273"];
                vm.IntermediaryBankswift = _paymentMap["1366"];

                //// Below Attributes are used For Bind Text In UI
                vm.IsIntermediaryNotEmpty = !string.IsNullOrEmpty(vm.IntermediaryBankswift);

                //// Email Param Added For Maintain Beneficiary
                if (!string.IsNullOrEmpty(_paymentMap["1675"]))
                {
                    vm.EmailAddress = _paymentMap["1675"];
                    //// Below Attributes are used For Bind Text In UI
                    vm.IsEmailNotEmpty = !string.IsNullOrEmpty(vm.EmailAddress);
                }
                
                vm.BeneficiaryBankAddress = _paymentMap["2362"];

                vm.IntermediaryBankAddress = _paymentMap["2265"];

                vm.BeneficiaryBankName = _paymentMap["1055"];
                vm.IntermediaryBankName = _paymentMap["1367"];

                vm.IsLocalBankType = false;
            }

            // Convert.ToString turns a null entry into an empty string before the status lookup.
            vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(_paymentMap["2324"]), Convert.ToString(_paymentMap["1445"]));
            // StringSplitOptions.None keeps empty segments, so positions stay fixed. For example,
            // "a|±||±|c" gives ["a", "", "c"], and index 2 is "c". The value needs at least three
            // segments.
            string[] statusArr = _paymentMap["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
            vm.InstructionStatusColor = Utility.GetInstructionStatusForAuthorizationListColor(statusArr[2]);

            // skipInstructionStatus is true when "1444" is one of the eight listed types. For
            // other types it is false when "1444" or "1235" is a loan type or "1444" contains a
            // letter-of-credit name. In the remaining cases it is true only when "1078" is empty,
            // so a CARD_SETTING row skips the status and a row with a non-empty "1078" keeps it.
            bool skipInstructionStatus = false;
            if (!_paymentMap["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") &&
                !_paymentMap["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") &&
                        !_paymentMap["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") &&
                            !_paymentMap["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") &&
                                !_paymentMap["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") &&
                                    !_paymentMap["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") &&
                                        !_paymentMap["1444"].Equals("CARD_SETTING") &&
                                            !_paymentMap["1444"].Equals("STOP_CHEQUE_REQUEST"))
            {
                if(!_paymentMap["1444"].Equals("APPLY_FOR_LOAN") &&
                            !_paymentMap["1235"].Equals("APPLY_FOR_LOAN") &&
                                    !_paymentMap["1444"].Contains("LETTER_OF_CREDIT") &&
                                            !_paymentMap["1444"].Contains("CLOSE_LETTER_OF_CREDIT") &&
                                                    !_paymentMap["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE"))
                {
                    if (string.IsNullOrEmpty(_paymentMap["1078"]))
                    {
                        skipInstructionStatus = true;
                    }
                    else
                    {
                        skipInstructionStatus = false;
                    }
                }
                else
                {
                    skipInstructionStatus = false;
                }
            }
            else
            {
                skipInstructionStatus = true;
            }

            // Receives the whole unsplit "1547" string, together with the skip decision worked out
            // above.
            vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(_paymentMap["1547"], skipInstructionStatus);
            vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(_paymentMap["1547"]);
        }

    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The handler is async void, so the click returns before the service call finishes.
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }

    /// <summary>
    /// Shows the loader and wraps the single request map in the collection that the service method
    /// takes. The awaited result goes straight to the completion handler.
    /// </summary>
    private async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> rq = new ObservableCollection<Dictionary<string, string>>();

        var rqMap = CreateMap();
        rq.Add(rqMap);

        NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(rq));

    }

    private void NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;

        // The loader is hidden after the check, whatever the result, so it does not stay visible
        // when no history screen is pushed.
        var isCheckException = Utility.CheckForException(parsedResponse);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (isCheckException)
        {
            // The push is posted to the main thread because it opens UI after an awaited network
            // call.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.PushOpenInstructionAuthorisationHistory(parsedResponse);
            });
        }
    }


    private BFDictionary<string, string> CreateMap()
    {
        // The first entry is the fixed pair "1017" = "22". The other four keys are copied from
        // _paymentMap, and an empty string is used when a key is absent, so a missing field never
        // throws here.
        BFDictionary<string, string> rqMap = new BFDictionary<string, string>();

        rqMap.Add("1017", "22");
        rqMap.Add("1439", _paymentMap.ContainsKey("1439")? _paymentMap["1439"] : string.Empty);
        rqMap.Add("1440", _paymentMap.ContainsKey("1440") ? _paymentMap["1440"] : string.Empty);
        rqMap.Add("1239", _paymentMap.ContainsKey("1239") ? _paymentMap["1239"] : string.Empty);
        rqMap.Add("1318", _paymentMap.ContainsKey("1318") ? _paymentMap["1318"] : string.Empty);
        return rqMap;
    }

}
