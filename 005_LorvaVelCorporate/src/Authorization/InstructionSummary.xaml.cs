/*
 * Shows a summary page of pending instruction counts and per-key totals, built from a list of
 * dictionaries passed in the navigation query under key "2". The constructor links the injected
 * view model to the page and makes it the binding context. ApplyQueryAttributes stores the list
 * and calls InitializeUIElement, which sets the view model's count properties and adds rows to the
 * totalAmounts grid. OnNavigatedTo then sets the view model's IsLoadedFirstTime flag, so later
 * query calls only reset the status bar color.
 */
using AppResources = LorvaVel.Shared.Resources.BankFlexResx;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Authorization
{
    public partial class InstructionSummary : ContentPage, IQueryAttributable
    {
        InstructionSUmmaryViewModel vm;
        /// <summary>
        /// Set only by ApplyQueryAttributes and read by PopulateData; it stays null when the query
        /// has no list under "2".
        /// </summary>
        private IList<BFDictionary<string, string>> parsedResponse;        

        public InstructionSummary(InstructionSUmmaryViewModel _vm)
        {
            InitializeComponent();
            vm = _vm;
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            BindingContext = vm;
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // IsLoadedFirstTime is set only in OnNavigatedTo, so the page is built only before the
            // first navigation finishes; later calls skip this block, which would otherwise add
            // the same grid rows a second time.
            if (!vm.IsLoadedFirstTime)
            {
                if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                InitializeUIElement();
            }
            // Runs on every call, whether or not the page was already built.
            RestoreOriginalStatusBarColor();
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            if (!vm.IsLoadedFirstTime)
            {
                // Setting the flag here also means the loader is hidden only once, after the first
                // arrival.
                vm.IsLoadedFirstTime = true;
                AppUtility.BankflexUtilityImpl.HideLoader();
            }
        }

        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // Any exception from the dictionary lookup or the cast is ignored, and the color
                // stays as it was.
                statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch { }
        }

        public void InitializeUIElement()
        {
            SameBankCountlabel.Text = AppUtility.GetResouceValueForChannel("label_sametransfer_count");
            PopulateData(parsedResponse);
        }


        private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
        {
            // Counts and totals are both filled only when an entry has "1017" equal to "2315";
            // without one, the page keeps its default values.
            if (parsedResponse.Any(x => x["1017"].Equals("2315")))
            {
                var summary = parsedResponse.FirstOrDefault(x => x["1017"].Equals("2315"));
                if (summary != null)
                {
                    // Each count pair works the same way: if "2317" is "3", HasPayrollCount is
                    // true and PayrollCount is "3"; if the key is missing, the flag is false and
                    // the count is "0".
                    vm.TotalItemsCount = summary.ContainsKey("2316") ? summary["2316"] : "0";
                    vm.HasPayrollCount = summary.ContainsKey("2317") && Convert.ToInt32(summary["2317"]) > 0;
                    vm.PayrollCount = summary.ContainsKey("2317") ? summary["2317"] : "0";
                    vm.HasInterAccountTransferCount = summary.ContainsKey("2318") && Convert.ToInt32(summary["2318"]) > 0;
                    vm.InterAccountTransferCount = summary.ContainsKey("2318") ? summary["2318"] : "0";
                    vm.HasInternationalTransferCount = summary.ContainsKey("2319") && Convert.ToInt32(summary["2319"]) >0;
                    vm.InternationalTransferCount = summary.ContainsKey("2319") ? summary["2319"] : "0";
                    vm.HasSameTransferCount = summary.ContainsKey("2418") && Convert.ToInt32(summary["2418"]) >0;
                    vm.SameTransferCount = summary.ContainsKey("2418") ? summary["2418"] : "0";
                    vm.HasLocalBankCount = summary.ContainsKey("2320") && Convert.ToInt32(summary["2320"]) > 0;
                    vm.LocalBankCount = summary.ContainsKey("2320") ? summary["2320"] : "0";
                    vm.HasBillPaymentBankCount = summary.ContainsKey("2321") && Convert.ToInt32(summary["2321"]) > 0;
                    vm.BillPaymentCount = summary.ContainsKey("2321") ? summary["2321"] : "0";
                    vm.HasOtherServiceCount = summary.ContainsKey("2322") && Convert.ToInt32(summary["2322"]) >0;
                    vm.OtherServiceCount = summary.ContainsKey("2322") ? summary["2322"] : "0";
                    vm.HasBulkTransferCount = summary.ContainsKey("2417") && Convert.ToInt32(summary["2417"]) > 0;
                    vm.BulkTransferCount = summary.ContainsKey("2417") ? summary["2417"] : "0";
                    vm.HasBulkInternationalTransferCount = summary.ContainsKey("2561") && Convert.ToInt32(summary["2561"]) > 0;
                    vm.BulkInternationalTransferCount = summary.ContainsKey("2561") ? summary["2561"] : "0";
                }

                // The first entry whose "1017" is "4" supplies the totals, and each of its other
                // keys becomes one grid row.
                var totalAmount = parsedResponse.FirstOrDefault(x => x["1017"].Equals("4"));

                if (totalAmount != null)
                {
                    RowDefinition row = null;
                    // Numbering starts at 1, so the first generated pair goes in row 1, and this
                    // loop never fills row 0.
                    int count = 1;
                    foreach (var item in totalAmount)
                    {
                        // "1017" only marks which entry this is, so it gets no row.
                        if (!item.Key.Equals("1017"))
                        {
                            row = new RowDefinition();
                            row.Height = GridLength.Auto;
                            totalAmounts.RowDefinitions.Add(row);
                            var descriptionLabel = new Label();
                            descriptionLabel.Style = (Style)AppUtility.MergedDictionaries["Styles"]["CBA/Caption/C1"];
                            descriptionLabel.TextColor = Colors.Black;
                            descriptionLabel.SetValue(Grid.RowProperty, count);
                            descriptionLabel.SetValue(Grid.ColumnProperty, 0);
                            // For an entry with key "K" and value "1500", the row reads the
                            // resource text followed by "K:", and the value is that amount
                            // formatted for "K".
                            descriptionLabel.Text = $"{AppResources.lbl_pending_summary_IN} {item.Key}:";
                            var valueLabel = new Label();
                            valueLabel.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["reddishPink"];
                            valueLabel.Style = (Style)AppUtility.MergedDictionaries["Styles"]["CBA/Caption/C1"];
                            valueLabel.SetValue(Grid.RowProperty, count);
                            valueLabel.SetValue(Grid.ColumnProperty, 1);
                            // Every occurrence of the key is removed from the formatted amount. An
                            // empty key skips this step, because Replace throws when the text to
                            // remove is empty.
                            if (!string.IsNullOrEmpty(item.Key))
                            {
                                valueLabel.Text = AppUtility.ConvertAmountToCurrencySpecific(item.Value, item.Key, false, true, false).Replace(item.Key, "");
                            }
                            else 
                            {
                                valueLabel.Text = AppUtility.ConvertAmountToCurrencySpecific(item.Value, item.Key, false, true, false);
                            }
                            totalAmounts.Children.Add(descriptionLabel);
                            totalAmounts.Children.Add(valueLabel);
                            count++;
                        }
                    }
                }
            }
        }
    }
}
