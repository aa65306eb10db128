/*
 * Drives a page that lists instructions awaiting authorisation and lets the user narrow them by
 * type and status. The instruction records arrive through the navigation query under key "34"
 * before the first load, are stored on the view model as InstructionBundle, and seed the type,
 * status and authorisation-type dropdowns. Changing either dropdown clears the checked selection
 * and rebuilds a filtered set of row dictionaries from the bundle through ApplyFilter. It then
 * either reloads the full list through RetrieveAllInstruction or sends the rows, behind a header
 * record, to the filtered-list web service, whose reply is handed on for display. The view model
 * is the shared state: the page reads its selections and bundle and writes lists, totals and error
 * state back to it.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Common;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
{
    bool isPopulated = false;
    internal ContentPage _page;
    /// <summary>
    /// These stay true until the matching dropdown handler first passes its guard. While true, a
    /// selection at index 0, which is the all-entry each list is built with, is ignored, so the
    /// default pick does not trigger a reload.
    /// </summary>
    bool isInstructionTypePopulatedFirstTime = true;
    bool isInstructionStatusPopulatedFirstTime = true;
    private Instructions _selectedInstruction;
    private Dictionary<string, string> finTran = new Dictionary<string, string>();
    private Dictionary<string, string> CutOffDataBundle = new Dictionary<string, string>();
    private Dictionary<string, string> actorServiceLimitDataBundle = new Dictionary<string, string>();
    private Dictionary<string, string> oiDB;
    private IList<BFDictionary<string, string>> destinationbank;
    private IList<BFDictionary<string, string>> employeePayroll;

    private IList<BFDictionary<string, string>> instructionResult;
    private AuthorizationListViewModel vm;
    private Dictionary<string, string> pMap = new Dictionary<string, string>();
    private IList<Dictionary<string, string>> empPayroll = new List<Dictionary<string, string>>();
    /// <summary>
    /// When either flag is true, the matching handler runs whatever index is selected, including
    /// the first-time default.
    /// </summary>
    bool isInstructionTypePopulatedFromRedirect = false;
    bool isInstructionStatusPopulatedFromRedirect = false;
    bool isAmendClicked = false;
    private string preferredAuthorisation = String.Empty;
    bool isOtpClicked = false;
    internal string otpId = String.Empty;
    private Action OnError;
    public AuthorizationList(AuthorizationListViewModel _vm)
    {
        this.InitializeComponent();

        vm = _vm;


        this.vm.RemoveSafeAreaInset(this);
        this.vm.ContentPage = this;

        this.BindingContext = vm;
    }
    /// <summary>
    /// Returning true cancels the default hardware back navigation, so the back button does nothing
    /// on this page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    /// <summary>
    /// Setup runs only while the view model's IsLoadedFirstTime is still false; OnNavigatedTo sets
    /// it true, so later query applications only restore the status bar color. The bundle is taken
    /// from key "34" only when it holds the expected list type; otherwise instructionResult keeps
    /// its earlier value, which is null on a fresh page, and InitializeUIElement still runs.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime == false)
        {
            if (query != null && query.ContainsKey("34") && 
                query["34"] is IList<BFDictionary<string, string>>)
            {
                instructionResult = query["34"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Flips IsLoadedFirstTime and hides the loading overlay once, on the first navigation to the
    /// page; later visits leave both alone.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }


    /// <summary>
    /// Reads the "lipstick" color from the "Colors" merged dictionary. A missing dictionary, a
    /// missing key or a non-Color value throws, is swallowed, and leaves the status bar color as it
    /// was.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception)
        {
        }

    }

    /// <summary>
    /// Stores the bundle on the view model first, since the dropdown builders and filters read it
    /// from there. A bundle containing any record whose "1017" is "22" is passed to the
    /// RetrieveAllInstruction overload that takes it; a null bundle, or one without such a record,
    /// falls through to the parameterless overload.
    /// </summary>
    public void InitializeUIElement()
    {
        vm.InstructionBundle  = instructionResult;
        Title = BankFlexResx.lblAuthorisation;

        if (instructionResult!=null)
        {
            if (instructionResult.Any(x => "22".Equals(x["1017"])))
            {
                RetrieveAllInstruction(instructionResult);
                return;
            }
        }

        RetrieveAllInstruction();
    }
    /// <summary>
    /// Builds the three dropdowns on the main thread in the order type, status, authorisation type,
    /// since they fill view-model collections bound to the UI.
    /// </summary>
    private void SetDropdownItems()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            GenerateIntructionType();
            GenerateIntructionStatus();
            SetAuthenticationType();

        });
    }

    /// <summary>
    /// Reads "1464" from the first record whose "1017" is "21" into preferredAuthorisation when
    /// such a record exists. Either way, the authorisation-type choice is a single entry keyed
    /// "1230" with the OTP label. It is set as the default before the dictionary is published and
    /// isPopulated is raised.
    /// </summary>
    public void SetAuthenticationType()
    {
        if (vm.InstructionBundle.Any(x => x.Keys.Contains("1017") &&
             x["1017"].Equals("21")))
        {
           

            Dictionary<string, string> itf = vm.InstructionBundle.First(x => x.Keys.Contains("1017") &&
            x["1017"].Equals("21"));
            preferredAuthorisation = itf["1464"];
        }
        Dictionary<string, string> pOtp = new Dictionary<string, string>
            {
                {"1230", BankFlexResx.otp },
            };

        SetDefaultValueForAuthorisationType(pOtp.First().Key, pOtp.First().Value);

        vm.AuthorisationTypeDict = pOtp;
        isPopulated = true;
    }

    /// <summary>
    /// Rebuilds the type dropdown from the comma-separated "1548" value of the first record whose
    /// "1017" is "9". Without such a record or key, the list is not cleared and keeps its previous
    /// items. Otherwise the list starts with the all-instructions entry, whose value ApplyFilter
    /// treats as no type filter.
    /// </summary>
    private void GenerateIntructionType()
    {
        DropDownListCollection oDl = new DropDownListCollection();

        if (vm.InstructionBundle.Any(x => "9".Equals(x["1017"])))
        {
            Dictionary<string, string> itf = vm.InstructionBundle.First(x => "9".Equals(x["1017"]));

            if (itf.ContainsKey("1548"))
            {
                string[] instructionTypeOption = itf["1548"].Split(new string[] { "," }, StringSplitOptions.None);

                oDl.Text = Utility.GetResource("option_all");
                oDl.Value = "ALL_INSTRUCTION";
                vm.InstructionTypeList.Clear();

                vm.InstructionTypeList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));

                // Each token is trimmed and its label is looked up as a resource key. The five
                // known tokens become their own value, and any other token gets an empty value,
                // which ApplyFilter treats like the all entry. For "AUTHORISATION_TYPE_PAYROLL, X"
                // the list reads all, then payroll with value "AUTHORISATION_TYPE_PAYROLL", then X
                // with an empty value.
                for (int x = 0; x < instructionTypeOption.Length; x++)
                {
                    oDl = new DropDownListCollection();
                    oDl.Text = Utility.GetResource(instructionTypeOption[x].Trim());
                    var v = string.Empty;

                    switch (instructionTypeOption[x].Trim())
                    {
                        case "AUTHORISATION_TYPE_TRANSFERS":
                            v = "AUTHORISATION_TYPE_TRANSFERS";
                            break;
                        case "AUTHORISATION_TYPE_PAYMENTS":
                            v = "AUTHORISATION_TYPE_PAYMENTS";
                            break;
                        case "AUTHORISATION_TYPE_PAYROLL":
                            v = "AUTHORISATION_TYPE_PAYROLL";
                            break;
                        case "AUTHORISATION_TYPE_TRADE_FINANCE":
                            v = "AUTHORISATION_TYPE_TRADE_FINANCE";
                            break;
                        case "AUTHORISATION_TYPE_OTHERS":
                            v = "AUTHORISATION_TYPE_OTHERS";
                            break;
                    }


                    oDl.Value = v;
                    vm.InstructionTypeList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));

                }
            }

        }
    }

    /// <summary>
    /// Fills six fixed status entries. The first, valued "All", matches no case in ApplyFilter's
    /// status switch and so means no status filter. The other five values are used verbatim as the
    /// criterion compared against each record's "1473".
    /// </summary>
    private void GenerateIntructionStatus()
    {
        vm.InstructionStatusList.Clear();
        DropDownListCollection oDl = new DropDownListCollection();

        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("TRNX_STATUS");
        oDl.Value = "All";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));
       

        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("cb_inst_status_in_process");
        oDl.Value = "InProcess";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));

        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("authorization_historyStatus_processed");
        oDl.Value = "Processed";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));

        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("cb_inst_status_rejected");
        oDl.Value = "Rejected";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));
 

        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("status_scheduled");
        oDl.Value = "Scheduled";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));
        
        oDl = new DropDownListCollection();
        oDl.Text = Utility.GetResource("Pending");
        oDl.Value = "PENDING";
        vm.InstructionStatusList.Add(new PopupDropDownModel(oDl.Text, oDl.Value));
    }

    /// <summary>
    /// Sums the "1461" amounts of the checked instructions, each found as the first bundle record
    /// whose "1439" equals the checked key; a checked key with no record adds nothing. The flag
    /// starts true and is cleared once a matched record's "1216" differs from the base currency,
    /// ignoring case, after which later records are not compared. The flag then picks the plain
    /// total label or the net-worth-equivalent label.
    /// </summary>
    void CalculateTotalWorth()
    {
        decimal total = 0;
        var flag = true;
        foreach (var temp in vm._checkedArrangements)
        {
            foreach(Dictionary<string, string> k in vm.InstructionBundle)
            {
                if(k["1439"].Equals(temp))
                {
                    if (flag)
                    {
                        flag = LorvaVel.Shared.AppUtility.BaseCurrency.ToUpper().Equals(k["1216"].ToUpper());
                    }
                    total += LorvaVel.Shared.AppUtility.TryCastToDecimal(k["1461"]);
                    break;
                }
            }
        }
        // The "#.##" format keeps at most two decimals and drops a leading zero: 1234.5 gives
        // "1234.5", 12.3456 gives "12.35", 0.5 gives ".5", and a zero total gives no digits at
        // all.
        vm.TotalWorth = total.ToString("#.##");
        vm.TotalWorthForDisplay = flag ? $"{LorvaVel.Shared.Resources.BankFlexResx.total_worth} {LorvaVel.Shared.AppUtility.BaseCurrency}: {vm.TotalWorth}" : $"{LorvaVel.Shared.Resources.BankFlexResx.instruction_authorisation_net_worth_equivalent} {LorvaVel.Shared.AppUtility.BaseCurrency}: {vm.TotalWorth}";
    }

    /// <summary>
    /// The guard lets every change through except one case: the first-time flag is still set, no
    /// redirect flag is set, and the selection is at index 0. So the initial "All" pick is ignored,
    /// an index of -1 from a value not in the list passes, and after the first pass every change
    /// runs. Each run clears the checked instructions and the selection state before filtering.
    /// </summary>
    public void ddlInstructionStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        var index = GetInstructionStatusListItemIndex(vm.InstructionStatusItemSelected);

        if ((index != 0 && isInstructionStatusPopulatedFirstTime) || (!isInstructionStatusPopulatedFirstTime && !isInstructionStatusPopulatedFromRedirect) || isInstructionStatusPopulatedFromRedirect)
        {
            isInstructionStatusPopulatedFirstTime = false;
            vm._checkedArrangements.Clear();
            vm.IsInstructionSelected = false;
            var filterApplied = false;
            var data = ApplyFilter(out filterApplied);

            // With no active type or status filter, the full list is reloaded instead of calling
            // the filter service. An active filter with no matching rows still goes to
            // InvokeInstructionFilter, which then shows the empty-result message.
            if(!filterApplied)
            {
                RetrieveAllInstruction();
            }
            else
            {
                InvokeInstructionFilter(data);
            }
        }
    }

    /// <summary>
    /// Linear search on OptionValue; returns the first matching position, or -1 when no entry
    /// matches.
    /// </summary>
    private int GetInstructionTypeListItemIndex(PopupDropDownModel pddm)
    {
        int itemLocIndex = -1;
        for(int i =0; i< vm.InstructionTypeList.Count; i++)
        {
            if(pddm.OptionValue.Equals(vm.InstructionTypeList[i].OptionValue))
            {
                itemLocIndex = i;
                break;
            }
        }
        return itemLocIndex;
    }
    private int GetInstructionStatusListItemIndex(PopupDropDownModel pddm)
    {
        int itemLocIndex = -1;
        for (int i = 0; i < vm.InstructionStatusList.Count; i++)
        {
            if (pddm.OptionValue.Equals(vm.InstructionStatusList[i].OptionValue))
            {
                itemLocIndex = i;
                break;
            }
        }
        return itemLocIndex;
    }

    /// <summary>
    /// Same guard and flow as the status handler, driven by the type dropdown's own first-time and
    /// redirect flags; both handlers build the filter from both current selections.
    /// </summary>
    public void ddlInstructionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        var index = GetInstructionTypeListItemIndex(vm.InstructionTypeItemSelected); ;
        if ((index != 0 && isInstructionTypePopulatedFirstTime) || (!isInstructionTypePopulatedFirstTime && !isInstructionTypePopulatedFromRedirect) || isInstructionTypePopulatedFromRedirect)
        {
            isInstructionTypePopulatedFirstTime = false;
            vm._checkedArrangements.Clear();
            vm.IsInstructionSelected = false;
            var filterApplied = false;
            var data = ApplyFilter(out filterApplied);
            if(!filterApplied)
            {
                RetrieveAllInstruction();
            }
            else
            {
                InvokeInstructionFilter(data);
            }
        }
    }

    /// <summary>
    /// Builds the rows sent to the filter service and reports through filterAppled whether either
    /// dropdown narrows the list. Each row holds "1017" set to "22", plus "1627", "1239", "1318"
    /// and "1066". Its "1439" is taken from the record's "1440" when that is non-blank, otherwise
    /// from its non-blank "1439", otherwise empty. For "1439" = "A" with "1440" = "B" the row gets
    /// "B"; with "1440" blank it gets "A".
    /// </summary>
    IList<BFDictionary<object,object>> ApplyFilter(out bool filterAppled)
    {
        // filter on instruction type
        filterAppled = false;
        // Each type option maps to a "|±|"-separated list of accepted "1444" values; an unlisted
        // or empty option keeps "ALL_INSTRUCTION" and applies no type filter.
        var instructionFilter1 = "ALL_INSTRUCTION";
        switch (vm.InstructionTypeItemSelected.OptionValue)
        {
            case "AUTHORISATION_TYPE_TRANSFERS":
                instructionFilter1 = "INTER_ACCOUNT_TRANSFER|±|DOMESTIC_PAYMENT_SINGLE|±|INTERNATIONAL_PAYMENTS|±|EDIT_INTERNATIONAL_TRANSFER_SI|±|DELETE_INTERNATIONAL_TRANSFER_SI|±|EDIT_INTER_ACCOUNT_TRANSFER_SI|±|DELETE_INTER_ACCOUNT_TRANSFER_SI|±|EDIT_DOMESTIC_PAYMENT_SINGLE_SI|±|DELETE_DOMESTIC_PAYMENT_SINGLE_SI|±|EDIT_INTERNATIONAL_TRANSFER_SI|±|DELETE_INTERNATIONAL_TRANSFER_SI";
                break;
            case "AUTHORISATION_TYPE_PAYMENTS":
                instructionFilter1 = "PAYMENT|±|EDIT_BILL_PAYMENT_SI|±|DELETE_BILL_PAYMENT_SI";
                break;
            case "AUTHORISATION_TYPE_PAYROLL":
                instructionFilter1 = "PAYROLL|±|EDIT_PAYROLL_SI|±|DELETE_PAYROLL_SI";
                break;
            case "AUTHORISATION_TYPE_TRADE_FINANCE":
                instructionFilter1 = "OPEN_LETTER_OF_CREDIT|±|AMEND_LETTER_OF_CREDIT|±|CLOSE_LETTER_OF_CREDIT|±|REQUEST_BANK_GUARANTEE|±|AMEND_LETTER_OF_GUARANTEE|±|CLOSE_LETTER_OF_GUARANTEE";
                break;
            case "AUTHORISATION_TYPE_OTHERS":
                instructionFilter1 = "OPEN_FIXED_DEPOSIT|±|STOP_CHEQUE_REQUEST|±|CHEQUE_BOOK_REQUEST|±|CARD_SETTING";
                break;
        }


        var instructionTypeFilteredList = new List<BFDictionary<object,object>>();
        if (!"ALL_INSTRUCTION".Equals(instructionFilter1))
        {
            filterAppled = true;
            if (vm.InstructionBundle.Count > 0)
            {
                var ia = instructionFilter1.Split(new string[] { "|±|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (Dictionary<string, string> x in vm.InstructionBundle)
                {
                    // Only records whose "1017" is "22" and whose "1444" appears among the split
                    // values are kept, in bundle order.
                    if ("22".Equals(x["1017"]) && ia.Contains(x["1444"]))
                    {
                        var bfd = new BFDictionary<object, object>();
                        bfd.Add("1017", "22");
                        bfd["1627"] = x["1627"];

                        var v = string.Empty;
                        if (x.ContainsKey("1439") && !string.IsNullOrWhiteSpace(x["1439"]))
                        {
                            v = x["1439"];
                        }

                        if (x.ContainsKey("1440") && !string.IsNullOrWhiteSpace(x["1440"]))
                        {
                            v = x["1440"];
                        }

                        bfd["1439"] = v;
                        bfd["1239"] = x["1239"];
                        bfd["1318"] = x["1318"];
                        bfd["1066"] = x["1066"];

                        instructionTypeFilteredList.Add(bfd);
                    }
                }
            }
        }

        // to filter on instruction status
        var instructionStatusFilterCriteria = "ALL";


        // Only the five named statuses set a criterion; "All" or any other value leaves "ALL" and
        // skips the status step.
        switch (vm.InstructionStatusItemSelected.OptionValue)
        {
            case "InProcess":
            case "Processed":
            case "Rejected":
            case "Scheduled":
            case "PENDING":
                instructionStatusFilterCriteria = vm.InstructionStatusItemSelected.OptionValue;
                break;
        }

       

        if (!"ALL".Equals(instructionStatusFilterCriteria))
        {
            filterAppled = true;
            if (!"ALL_INSTRUCTION".Equals(instructionFilter1))
            {
                // Type rows follow the bundle order of the records they were built from.
                var ia = instructionFilter1.Split(new string[] { "|±|" }, StringSplitOptions.RemoveEmptyEntries);
                // For example, with type rows built from bundle records 2 and 5, statusMatches
                // holds two flags, one per record in that order, and a false in the second flag
                // drops the row built from record 5.
                var statusMatches = vm.InstructionBundle.Where(x => "22".Equals(x["1017"]) && ia.Contains(x["1444"])).Select(x => x["1473"].Equals(instructionStatusFilterCriteria)).ToList();
                instructionTypeFilteredList = instructionTypeFilteredList.Where((m, i) => statusMatches[i]).ToList();
            } else
            {
                // With no type filter, the status filter runs over the whole bundle. Every
                // record then needs a "1473" entry, or the indexer throws.
                foreach (Dictionary<string, string> x in vm.InstructionBundle.Where(m => m["1473"].Equals(instructionStatusFilterCriteria)).ToList())
                {
                    var bfd = new BFDictionary<object, object>();
                    bfd.Add("1017", "22");
                    bfd["1627"] = x["1627"];

                    var v = string.Empty;
                    if (x.ContainsKey("1439") && !string.IsNullOrWhiteSpace(x["1439"]))
                    {
                        v = x["1439"];
                    }

                    if (x.ContainsKey("1440") && !string.IsNullOrWhiteSpace(x["1440"]))
                    {
                        v = x["1440"];
                    }

                    bfd["1439"] = v;
                    bfd["1239"] = x["1239"];
                    bfd["1318"] = x["1318"];
                    bfd["1066"] = x["1066"];

                    instructionTypeFilteredList.Add(bfd);
                }
            }

            
        }

        // Returns an empty list both when no filter is active and when the filters match nothing;
        // callers tell these apart through filterAppled.
        return instructionTypeFilteredList;
    }

    /// <summary>
    /// Mirrors the type step of ApplyFilter, but yields plain dictionaries without "1066" and
    /// checks InstructionsList rather than InstructionBundle for entries.
    /// </summary>
    IList<Dictionary<object,object>> ApplyInstructionTypeFilter()
    {
            // filter on instruction type
            var instructionFilter1 = "ALL_INSTRUCTION";
            switch (vm.InstructionTypeItemSelected.OptionValue)
            {
                case "AUTHORISATION_TYPE_TRANSFERS":
                    instructionFilter1 = "INTER_ACCOUNT_TRANSFER|±|DOMESTIC_PAYMENT_SINGLE|±|INTERNATIONAL_PAYMENTS|±|EDIT_INTERNATIONAL_TRANSFER_SI|±|DELETE_INTERNATIONAL_TRANSFER_SI|±|EDIT_INTER_ACCOUNT_TRANSFER_SI|±|DELETE_INTER_ACCOUNT_TRANSFER_SI|±|EDIT_DOMESTIC_PAYMENT_SINGLE_SI|±|DELETE_DOMESTIC_PAYMENT_SINGLE_SI|±|EDIT_INTERNATIONAL_TRANSFER_SI|±|DELETE_INTERNATIONAL_TRANSFER_SI";
                    break;
            case "AUTHORISATION_TYPE_PAYMENTS":
                    instructionFilter1 = "PAYMENT|±|EDIT_BILL_PAYMENT_SI|±|DELETE_BILL_PAYMENT_SI";
                    break;
                case "AUTHORISATION_TYPE_PAYROLL":
                    instructionFilter1 = "PAYROLL|±|EDIT_PAYROLL_SI|±|DELETE_PAYROLL_SI";
                    break;
                case "AUTHORISATION_TYPE_TRADE_FINANCE":
                    instructionFilter1 = "OPEN_LETTER_OF_CREDIT|±|AMEND_LETTER_OF_CREDIT|±|CLOSE_LETTER_OF_CREDIT|±|REQUEST_BANK_GUARANTEE|±|AMEND_LETTER_OF_GUARANTEE|±|CLOSE_LETTER_OF_GUARANTEE";
                    break;
                case "AUTHORISATION_TYPE_OTHERS":
                    instructionFilter1 = "OPEN_FIXED_DEPOSIT|±|STOP_CHEQUE_REQUEST|±|CHEQUE_BOOK_REQUEST|±|CARD_SETTING";
                    break;
            }


            var instructionTypeFilteredList = new List<Dictionary<object,object>>();
            if ("ALL_INSTRUCTION".Equals(instructionFilter1) && vm.InstructionsList.Count > 0)
            {
                var ia = instructionFilter1.Split(new string[] { "|±|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (Dictionary<string, string> x in vm.InstructionBundle)
                {
                    if ("22".Equals(x["1017"]) && ia.Contains(x["1444"]))
                    {
                        var bfd = new Dictionary<object,object>();
                        bfd.Add("1017", "22");
                        bfd["1627"] = x["1627"];

                        var v = string.Empty;
                        if (x.ContainsKey("1439") && !string.IsNullOrWhiteSpace(x["1439"]))
                        {
                            v = x["1439"];
                        }

                        if (x.ContainsKey("1440") && !string.IsNullOrWhiteSpace(x["1440"]))
                        {
                            v = x["1440"];
                        }

                        bfd["1439"] = v;
                        bfd["1239"] = x["1239"];
                        bfd["1318"] = x["1318"];

                        instructionTypeFilteredList.Add(bfd);
                    }
                }
            }


        return instructionTypeFilteredList;
        
        
    }

    /// <summary>
    /// An empty row list sets the no-instructions message, flags the empty result, clears both
    /// instruction lists on the view model and hides the list view, with no service call. Otherwise
    /// the loader is shown and a request is built. Its first entry is a header record with "1017" =
    /// "62", the selected status and type values (falling back to "All" and "ALL_INSTRUCTION" when
    /// empty), and empty "1107" and "1108"; the filtered rows follow in order.
    /// </summary>
    private async void InvokeInstructionFilter(IList<BFDictionary<object, object>> iList)
    {
        if (iList.Count > 0)
        {
        LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            // invoke service
            var d = new ObservableCollection<Dictionary<string, string>>();
            var s = new Dictionary<string, string>();
            s.Add("1017", "62");
            s.Add("1473", !string.IsNullOrEmpty(vm.InstructionStatusItemSelected.OptionValue)? vm.InstructionStatusItemSelected.OptionValue : "All");
            s.Add("1444", !string.IsNullOrEmpty(vm.InstructionTypeItemSelected.OptionValue)? vm.InstructionTypeItemSelected.OptionValue : "ALL_INSTRUCTION");
            s.Add("1107", string.Empty);
            s.Add("1108", string.Empty);

            d.Add(s);
            foreach (var rt in iList)
                d.Add(rt);



            // The reply is awaited and passed on to populate the list. Because this method is
            // async void, an exception thrown here is not returned to the dropdown handler that
            // started it.
            IList<BFDictionary<string, string>> bo = 
                await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(d);
            NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted(bo);
        }
        else
        {
            vm.ErrorMessage = BankFlexResx.payments_transactions_no_instructions_found;
            vm.IsInstructionResultEmpty = true;
            vm.InstructionList = null;
            vm.InstructionsList = null;
            InstructionArrangementList.IsVisible = false;
        }
    }

    /// <summary>
    /// Passes the service reply unchanged to PopulateFilteredInstructions.
    /// </summary>
    private void NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> bo = rsList;
        PopulateFilteredInstructions(bo);
    }
}
