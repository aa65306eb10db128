/*
 * Keeps the state of the branch queue request form: three pop-up drop-downs (branch, service,
 * currency) whose lists, heights and selections stay in step, the form's fields as PropertyBase
 * values, and the fee and exchange figures. A tapped field reaches ProcessKeyTapped through
 * EntryTappedCommand. That method either shows one drop-down pop-up, or closes them all and opens
 * the date or time picker. Picking an item copies its OptionText into the matching field and
 * closes every pop-up through ResetPopups. Every control lookup goes through ContentPage, so until
 * it is set, taps open nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.QueueRequest
{
    /// <summary>The branch queue request form (BranchQueueRequest): branch, service, currency, amount, date, time and note.</summary>
    public class BranchQueueRequestViewModel : ViewModelBase
    {
        private ObservableCollection<PopupDropDownModel> branchItemsSource = new ObservableCollection<PopupDropDownModel>();
        private ObservableCollection<PopupDropDownModel> serviceItemsSource = new ObservableCollection<PopupDropDownModel>();
        private ObservableCollection<PopupDropDownModel> currencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel branchItemSelected = new PopupDropDownModel();
        private PopupDropDownModel serviceItemSelected = new PopupDropDownModel();
        private PopupDropDownModel currencyItemSelected = new PopupDropDownModel();
        private double branchPopupHeight, servicePopupHeight, currencyPopupHeight;
        /// <summary>
        /// Starts at "0" rather than null, so the fee reads "0" until something sets it.
        /// </summary>
        private string transferFee = "0";

        public BranchQueueRequestViewModel()
        {
            HeaderText = BankFlexResx.branch_queue_request;
            NavigationBackgroundColor = "#0a3b7d";
            // The command parameter is the tapped field's key, which ProcessKeyTapped matches
            // against the drop-down and picker names.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            // The date entry's InputText is a DateTime: the shown date must parse from the start (the page sets it to tomorrow).
            QueueDate.Value = DateTime.Today.AddDays(1).ToString("MMM dd, yyyy");
        }

        public ICommand EntryTappedCommand { get; }
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; } = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> AllBankBranchList { get; set; } = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> AllBranchCurrencyList { get; set; } = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> AllBranchServicesList { get; set; } = new List<BFDictionary<string, string>>();
        /// <summary>
        /// The date picker's lower bound, applied each time it opens; left unset it is
        /// DateTime.MinValue, which sets no practical lower bound.
        /// </summary>
        public DateTime TxtQueueDate { get; set; }

        public PropertyBase Branch { get; } = new PropertyBase();
        public PropertyBase Service { get; } = new PropertyBase();
        public PropertyBase Currency { get; } = new PropertyBase();
        public PropertyBase Amount { get; } = new PropertyBase();
        public PropertyBase QueueDate { get; } = new PropertyBase();
        public PropertyBase FormatedQueueDate { get; } = new PropertyBase();
        public PropertyBase QueueTime { get; } = new PropertyBase();
        public PropertyBase Notes { get; } = new PropertyBase();

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public string TransferFee { get => transferFee; set { transferFee = value; OnPropertyChanged(); } }

        // The bank's fee and rate for the amount (GetCommissionAndEquivalentAmount, row 102), when the branch charges a fee.
        private string exchangeRate, highPriorityCurr, lowPriorityCurr, transferFeeAmount, equivalentAmount, equivalentAmountForReceiver, equiAmount, exchangeCurrency, displayRateConversion;
        private bool crossCurrency, serviceLimitError;
        public string ExchangeRate { get => exchangeRate; set => SetProperty(ref exchangeRate, value); }
        public string HighPriorityCurr { get => highPriorityCurr; set => SetProperty(ref highPriorityCurr, value); }
        public string LowPriorityCurr { get => lowPriorityCurr; set => SetProperty(ref lowPriorityCurr, value); }
        public string TransferFeeAmount { get => transferFeeAmount; set => SetProperty(ref transferFeeAmount, value); }
        public string EquivalentAmount { get => equivalentAmount; set => SetProperty(ref equivalentAmount, value); }
        public string EquivalentAmountForReceiver { get => equivalentAmountForReceiver; set => SetProperty(ref equivalentAmountForReceiver, value); }
        public string EquiAmount { get => equiAmount; set => SetProperty(ref equiAmount, value); }
        public string ExchangeCurrency { get => exchangeCurrency; set => SetProperty(ref exchangeCurrency, value); }
        public string DisplayRateConversion { get => displayRateConversion; set => SetProperty(ref displayRateConversion, value); }
        public bool isCrossCurr { get => crossCurrency; set => SetProperty(ref crossCurrency, value); }
        public bool ServiceLimitError { get => serviceLimitError; set => SetProperty(ref serviceLimitError, value); }

        /// <summary>
        /// Only replacing the whole collection recomputes the pop-up height; items added to the
        /// current collection leave the height as it was.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> BranchItemsSource { get => branchItemsSource; set { branchItemsSource = value; BranchPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN"); OnPropertyChanged(); } }
        public ObservableCollection<PopupDropDownModel> ServiceItemsSource { get => serviceItemsSource; set { serviceItemsSource = value; ServicePopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN"); OnPropertyChanged(); } }
        public ObservableCollection<PopupDropDownModel> CurrencyItemsSource { get => currencyItemsSource; set { currencyItemsSource = value; CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN"); OnPropertyChanged(); } }
        public double BranchPopupHeight { get => branchPopupHeight; set { branchPopupHeight = value; OnPropertyChanged(); } }
        public double ServicePopupHeight { get => servicePopupHeight; set { servicePopupHeight = value; OnPropertyChanged(); } }
        public double CurrencyPopupHeight { get => currencyPopupHeight; set { currencyPopupHeight = value; OnPropertyChanged(); } }

        /// <summary>
        /// A null selection becomes a new PopupDropDownModel, so the getter never returns null and
        /// OptionText can be read; any selection, null included, closes all pop-ups.
        /// </summary>
        public PopupDropDownModel BranchItemSelected { get => branchItemSelected; set { branchItemSelected = value ?? new PopupDropDownModel(); Branch.Value = branchItemSelected.OptionText; ResetPopups(); OnPropertyChanged(); } }
        public PopupDropDownModel ServiceItemSelected { get => serviceItemSelected; set { serviceItemSelected = value ?? new PopupDropDownModel(); Service.Value = serviceItemSelected.OptionText; ResetPopups(); OnPropertyChanged(); } }
        public PopupDropDownModel CurrencyItemSelected
        {
            get => currencyItemSelected;
            set
            {
                currencyItemSelected = value ?? new PopupDropDownModel();
                Currency.Value = currencyItemSelected.OptionText;
                // A null code skips the CurrencySymbolMap lookup and a code with no entry gives an
                // empty symbol, and either way CurrencySymbolToShow turns false; only a code
                // mapped to a non-empty symbol turns it true.
                SourceAccountCurrency = Currency.Value != null && CurrencySymbolMap.TryGetValue(Currency.Value, out var symbol) ? symbol : string.Empty;
                CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                ResetPopups();
                OnPropertyChanged();
            }
        }

        /// <summary>Opens the popup of the tapped drop-down ("ddlBranch", "ddlService", "ddlCurrency") or the date and time pickers.</summary>
        private void ProcessKeyTapped(string key)
        {
            // Only the three drop-down keys map to a pop-up name; every other key gives null and
            // falls through to the picker branches.
            var popup = key switch { "ddlBranch" => "BranchPopup", "ddlService" => "ServicePopup", "ddlCurrency" => "CurrencyPopup", _ => null };
            // When the pop-up is found it is shown and flagged open, and the method returns
            // without closing anything.
            if (popup != null && ContentPage?.FindByName<PopupDropDown>(popup) is { } dropDown)
            {
                dropDown.IsVisible = true;
                IsPopUpDropDownOpen = true;
                return;
            }
            // Reached for picker keys, unknown keys, or a drop-down key whose pop-up isn't on the
            // page; closing all pop-ups first means no drop-down stays visible under a picker.
            ResetPopups();
            // The picker sits inside the EntryItemDate named by the key, under the name
            // "customDate"; if either lookup fails nothing opens.
            if (key == "txtQueueDate" && ContentPage?.FindByName<EntryItemDate>(key)?.FindByName<CustomDatePicker>("customDate") is { } date)
            {
                date.IsVisible = true;
                // Reapplied on every open, so a changed TxtQueueDate takes effect the next time
                // the picker is shown.
                date.MinimumDate = TxtQueueDate;
                date.Focus();
            }
            else if (key == "txtQueueTime" && ContentPage?.FindByName<EntryItemTime>(key)?.FindByName<CustomTimePicker>("customTime") is { } time)
            {
                time.IsVisible = true;
                time.Focus();
            }
        }

        /// <summary>
        /// Clears IsPopUpDropDownOpen even when ContentPage is null and no pop-up can be found; the
        /// selection setters call it after every choice.
        /// </summary>
        public void ResetPopups()
        {
            IsPopUpDropDownOpen = false;
            foreach (var name in new[] { "BranchPopup", "ServicePopup", "CurrencyPopup" })
                if (ContentPage?.FindByName<PopupDropDown>(name) is { } dropDown)
                    dropDown.IsVisible = false;
        }
    }
}
