/*
 * Drives a cheque book request form: four pop-up drop-downs (account, request type, pickup branch,
 * number of books) plus a date entry and a time entry. The page sends a field key through
 * EntryTappedCommand. ProcessKeyTapped then finds the named controls on ContentPage and either
 * shows one pop-up, or prepares a picker and hides every pop-up through ResetPopups. Each
 * drop-down has three parts: a PropertyBase holding the shown text, an item list whose setter
 * recomputes the pop-up height, and a selected-item setter that flags the chosen option and copies
 * its text. SetProperties supplies the account list and the date and time the pickers start from.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.Models;

using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Linq;
using LorvaVel.Shared.Models;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.ServiceRequest.ChequeBook
{
    public class VMChequeBookRequest : ViewModelBase
    {

        #region variables

        private int _monthsahead;
        private IList<BFDictionary<string, string>> _parsedResponse;
        private DateTime _minDOB;
        private DateTime _maxDOB;
        private DateTime _currentDate;
        private TimeSpan _currentTime;
        public List<BFDictionary<string, string>> AllBankBranchList { get; set; }
        /// <summary>
        /// The page binds its entries to this command, and each entry passes the field key that
        /// ProcessKeyTapped dispatches on.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// Each pop-up height is recomputed from its list whenever the matching items source is
        /// replaced. _PushUpBranchPopupHeight belongs to the pickup branch list.
        /// </summary>
        private double _RequestTypePopupHeight;
        private double _PushUpBranchPopupHeight;
        private double _NoOfBookPopUpHeight;
        /// <summary>
        /// Holds the account field's display text, which the AccountNoItemSelected setter builds.
        /// Bindings keep this instance, and only its Value changes.
        /// </summary>
        private PropertyBase _AccountNo = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Starts as an empty model rather than null, so bindings that read the selection before
        /// any choice still get an object.
        /// </summary>
        private PopupDropDownModel __AccountNoItemSelected = new PopupDropDownModel();
        private PropertyBase _AccountNumberforDisplay = new PropertyBase();
        
        /// <summary>
        /// The request type field follows the same text, list and selection pattern as the account
        /// field.
        /// </summary>
        private PropertyBase _RequestType = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _RequestTypeItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _RequestTypeItemSelected = new PopupDropDownModel();

        /// <summary>
        /// The pickup branch field: the text shown, the options, and the chosen option.
        /// </summary>
        private PropertyBase _PickUpBranch = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _PickUpBranchItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _PickUpBranchItemSelected = new PopupDropDownModel();

        /// <summary>
        /// The number-of-books field: the text shown, the options, and the chosen option.
        /// </summary>
        private PropertyBase _NoOfBook = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _NoOfBookItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _NoOfBookItemSelected = new PopupDropDownModel();

        /// <summary>
        /// Text of the time entry. The time picker itself is set up in ProcessKeyTapped.
        /// </summary>
        private PropertyBase _txtRequestTime = new PropertyBase();

        /// <summary>
        /// Text of the date entry. The constructor seeds it with today's date in "MMM dd, yyyy"
        /// form: abbreviated month name, two-digit day, four-digit year.
        /// </summary>
        private PropertyBase _txtRequestdate = new PropertyBase();


        private PropertyBase _RequestFee = new PropertyBase();
        #endregion

        #region Constructor
        public VMChequeBookRequest()
        {

            HeaderText = BankFlexResx.label_cheque_book_request;
            NavigationBackgroundColor = "#0a3b7d";
            
           
            // Command<string> hands the binding's CommandParameter to ProcessKeyTapped as the key.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            // The date entry's InputText is a DateTime: the shown date must parse from the start (the picker opens on today).
            txtRequestdate.Value = MinDOB.ToString("MMM dd, yyyy");
        }
        #endregion

        /// <summary>Fills the form on each appearance: the customer's accounts (from the balances the log-on fetched), today's date and the time now.</summary>
        public void SetProperties()
        {
            // When no balances are loaded, the account list is left as it is, which is empty on
            // the first appearance.
            if (AppUtility.AccountBalanceResponseList != null)
                AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(AppUtility.AccountBalanceResponseList),
                    BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
            // Only the date part is kept, with the time at midnight.
            CurrentDate = DateTime.Now.Date;
            // This is the time since midnight at this moment. The time picker opens on it rather
            // than on the live clock.
            CurrentTime = DateTime.Now.TimeOfDay;
        }

        #region Properties
        /// <summary>
        /// Dispatches on the key. The four drop-down keys show their pop-up and return without
        /// hiding the others. The date and time keys prepare their picker and then hide all
        /// pop-ups. Any other non-empty key only hides the pop-ups.
        /// </summary>
        private void ProcessKeyTapped(string k)
        {
        
            // All four lookups run on every tap, even for keys that need none of them. A control
            // that is not on the page comes back as null, and each branch checks for that.
            var AccountPopUpDrpDwn = ContentPage.FindByName<PopUpAccountDropDown>("AccountNoPopUp");
            var RequestTypePopupDrpDwn = ContentPage.FindByName<PopupDropDown>("RequestTypePopup");
            var PushUpBranchPopupDrpDwn = ContentPage.FindByName<PopupDropDown>("PushUpBranchPopup");
            var NoOfBookPopupDrpDwn = ContentPage.FindByName<PopupDropDown>("NoOfBookPopUp");
           
            // A null or empty key does nothing at all; it does not even close open pop-ups.
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlAccountNumber")
                {
                    if (AccountPopUpDrpDwn != null)
                        AccountPopUpDrpDwn.IsVisible = true;
                    // The flag is raised even when the pop-up control was not found, so it follows
                    // the tap rather than what is visible.
                    IsPopUpDropDownOpen = true;                   
                    return;
                }

                else if (k == "ddlTypeOfRequest")
                {
                    if (RequestTypePopupDrpDwn != null)
                        RequestTypePopupDrpDwn.IsVisible = true;
                    IsPopUpDropDownOpen = true;
                    return;
                }
                else if (k == "ddlPickupBranch")
                {
                    if (PushUpBranchPopupDrpDwn != null)
                        PushUpBranchPopupDrpDwn.IsVisible = true;
                    IsPopUpDropDownOpen = true;
                    return;
                }
                else if (k == "ddlBookNo")
                {
                    if (NoOfBookPopupDrpDwn != null)
                        NoOfBookPopupDrpDwn.IsVisible = true;
                    IsPopUpDropDownOpen = true;
                    return;
                }
              
                else if (k == "RequestDate")
                {
                    // The entry control carries the key's own name. Its result is used without a
                    // null check, so the page must contain an EntryItemDate named "RequestDate".
                    var Req_Base_Date = ContentPage.FindByName<EntryItemDate>(k);
                    var datePicker = Req_Base_Date.FindByName<CustomDatePicker>("customDate");
                    if (datePicker != null)
                    {
                        // The -10 top margin lifts the picker 10 units within its entry.
                        datePicker.Margin = new Thickness(0, -10, 0, 0);
                        datePicker.IsVisible = true;
                        datePicker.IsNullable = true;
                        // Both the minimum and the starting date are MinDOB, which reads as
                        // today's date on every access. The picker therefore opens on today, and
                        // today is its lower bound.
                        datePicker.MinimumDate = MinDOB;
                        // The nullable date is cleared first and then given a concrete Date, so
                        // the picker opens with a value rather than empty.
                        datePicker.NullableDate = null;
                        datePicker.PlaceHolder = "";
                        datePicker.Date = MinDOB;
                        // Focus is issued through MainThread so that it runs on the UI thread,
                        // whichever thread raised the command.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            datePicker.Focus();
                        });
                    }
                    ResetPopups();
                    return;
                }
                else if (k == "RequestTime")
                {
                    // The time entry is found by the key "RequestTime" and, like the date entry,
                    // is used without a null check.
                    var Req_Base_Date = ContentPage.FindByName<EntryItemTime>(k);
                    var timePicker = Req_Base_Date.FindByName<CustomTimePicker>("customTime");
                    if (timePicker != null)
                    {
                        timePicker.Margin = new Thickness(0, -10, 0, 0);
                        timePicker.IsVisible = true;
                        timePicker.PlaceHolder = "";
                        // It starts at CurrentTime, the time SetProperties captured. Before
                        // SetProperties has run this is TimeSpan.Zero, which is midnight.
                        timePicker.Time = CurrentTime;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            timePicker.Focus();
                        });
                    }
                    ResetPopups();
                    return;
                }

                ResetPopups();
            }
        }
        /// <summary>
        /// Hides all four pop-ups and clears IsPopUpDropDownOpen. Each control is null-checked, so
        /// a page without some of them still works.
        /// </summary>
        public void ResetPopups()
        {
            var AccountNoPopup = ContentPage.FindByName<PopUpAccountDropDown>("AccountNoPopUp");
            var RequestTypePopupDrpDwn = ContentPage.FindByName<PopupDropDown>("RequestTypePopup");
            var PushUpBranchPopupDrpDwn = ContentPage.FindByName<PopupDropDown>("PushUpBranchPopup");
            var NoOfBookPopupDrpDwn = ContentPage.FindByName<PopupDropDown>("NoOfBookPopUp");
         
            IsPopUpDropDownOpen = false;
            if (AccountNoPopup != null)
                AccountNoPopup.IsVisible = false;
            if (PushUpBranchPopupDrpDwn != null)
                PushUpBranchPopupDrpDwn.IsVisible = false;
            if (RequestTypePopupDrpDwn != null)
                RequestTypePopupDrpDwn.IsVisible = false;

            if (NoOfBookPopupDrpDwn != null)
                NoOfBookPopupDrpDwn.IsVisible = false;
        }
     public PropertyBase AccountNo
        {
            get { return _AccountNo; }
            set
            {
                _AccountNo = value;
                OnPropertyChanged("AccountNo");
            }
        }
        /// <summary>
        /// Setting a new list recomputes the account pop-up height from that list, using the
        /// "POPUP_ACCOUNT_DROPDOWN" kind. The height goes to AccountPopupHeight.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get { return _accountItemsSource; }
            set
            {
                _accountItemsSource = value;
                AccountPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("AccountItemsSource");
            }
        }
        /// <summary>
        /// The value must not be null, because its OptionValue and OptionText are read directly.
        /// IsFieldLabelVisible is a single flag that all four selection setters share, so the most
        /// recent selection decides it.
        /// </summary>
        public PopupDropDownModel AccountNoItemSelected
        {
            get { return __AccountNoItemSelected; }
            set
            {
                __AccountNoItemSelected = value;
                UpdateAccountNoList(value);
                // OptionValue is split on '|' with empty pieces dropped. When nothing remains, the
                // field text, currency and display number keep their previous values, but the
                // label flag is still recomputed.
                var parts = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    // The first three characters of OptionCurrency are taken as the currency code,
                    // so OptionCurrency must hold at least three characters.
                    string source_ccy_value = value.OptionCurrency.Substring(0, 3);
                    if (value.OptionText.Contains("(main)"))
                    {
                        // Replace "(main)" and append the rest of the value
                        AccountNo.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        // Append option text with the original value
                        AccountNo.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    // A symbol is shown only when OptionValue split into two or more parts and
                    // CurrencySymbolMap has the code. Example: "A|B" with a mapped code gives its
                    // symbol, while a single part "A" gives an empty string.
                    SourceAccountCurrency = parts.Length > 1 ? CurrencySymbolMap.ContainsKey(source_ccy_value) ? CurrencySymbolMap[source_ccy_value] : string.Empty : string.Empty;
                    CurrencySymbolToShow = (SourceAccountCurrency.Length > 0);
                            // AppUtility.DecimalPlacesRequired is static, so every other reader
                            // sees the precision of the currency chosen here.
                            AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(source_ccy_value);
                  
                    AccountNumberforDisplay.Value = value.AccountNumberForDisplay;
                }

                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(AccountNo.Value);
                OnPropertyChanged("AccountNoItemSelected");
            }
        }
        public PropertyBase AccountNumberforDisplay
        {
            get { return _AccountNumberforDisplay; }
            set
            {
                _AccountNumberforDisplay = value;
                OnPropertyChanged("AccountNumberforDisplay");
            }
        }
        /// <summary>
        /// Acts only when the selection's OptionValue is present in the current list. It sets
        /// IsVisible true on each option with that value and false on all the others. It then
        /// assigns a new collection through the setter, so the pop-up height is recomputed and a
        /// change notice is raised. A null or unknown selection changes nothing.
        /// </summary>
        private void UpdateAccountNoList(PopupDropDownModel ci)
        {
            if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _options = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                foreach (var p in _options)
                {
                    p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                }
                AccountItemsSource = _options;
            }
        }

        public PropertyBase RequestType
        {
            get { return _RequestType; }
            set
            {
                _RequestType = value;
                OnPropertyChanged("RequestType");
            }
        }
        public ObservableCollection<PopupDropDownModel> RequestTypeItemsSource
        {
            get { return _RequestTypeItemsSource; }
            set
            {
                _RequestTypeItemsSource = value;
                // Uses the "POPUP_DROPDOWN" height kind, as the pickup branch and number-of-books
                // lists also do.
                RequestTypePopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("RequestTypeItemsSource");
            }
        }
        /// <summary>
        /// Same flow as the account selection, without the currency handling: the option's text
        /// becomes the field text. The value must not be null.
        /// </summary>
        public PopupDropDownModel RequestTypeItemSelected
        {
            get { return _RequestTypeItemSelected; }
            set
            {
                _RequestTypeItemSelected = value;
                UpdatePaymentFrequencyList(value);
                RequestType.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(RequestType.Value);
                OnPropertyChanged("RequestTypeItemSelected");
              }
        }
        /// <summary>
        /// Marks the chosen request type in RequestTypeItemsSource the same way UpdateAccountNoList
        /// marks accounts.
        /// </summary>
        private void UpdatePaymentFrequencyList(PopupDropDownModel ci)
        {
            if (ci != null && RequestTypeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _options = new ObservableCollection<PopupDropDownModel>(RequestTypeItemsSource);
                foreach (var p in _options)
                {
                    p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                }
                RequestTypeItemsSource = _options;
            }
        }

        public PropertyBase PickUpBranch
        {
            get { return _PickUpBranch; }
            set
            {
                _PickUpBranch = value;
                OnPropertyChanged("PickUpBranch");
            }
        }
       
        /// <summary>
        /// The height computed from this list feeds PushUpBranchPopupHeight, which belongs to the
        /// pop-up named "PushUpBranchPopup".
        /// </summary>
        public ObservableCollection<PopupDropDownModel> PickUpBranchItemsSource
        {
            get { return _PickUpBranchItemsSource; }
            set
            {
                _PickUpBranchItemsSource = value;
                PushUpBranchPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("PickUpBranchItemsSource");
            }
        }
        /// <summary>
        /// Copies the chosen branch's text into PickUpBranch and re-marks the branch list. The
        /// value must not be null.
        /// </summary>
        public PopupDropDownModel PickUpBranchItemSelected
        {
            get { return _PickUpBranchItemSelected; }
            set
            {
                _PickUpBranchItemSelected = value;
                UpdateDestinationBankList(value);
                PickUpBranch.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(PickUpBranch.Value);
                OnPropertyChanged("PickUpBranchItemSelected");
            }
        }
        /// <summary>
        /// Marks the chosen branch in PickUpBranchItemsSource, following the same pattern as the
        /// other list updaters.
        /// </summary>
        private void UpdateDestinationBankList(PopupDropDownModel ci)
        {
            if (ci != null && PickUpBranchItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _options = new ObservableCollection<PopupDropDownModel>(PickUpBranchItemsSource);
                foreach (var p in _options)
                {
                    p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                }
                PickUpBranchItemsSource = _options;
            }
        }
        public PropertyBase NoOfBook
        {
            get { return _NoOfBook; }
            set
            {
                _NoOfBook = value;
                OnPropertyChanged("NoOfBook");
            }
        }
        public ObservableCollection<PopupDropDownModel> NoOfBookItemsSource
        {
            get { return _NoOfBookItemsSource; }
            set
            {
                _NoOfBookItemsSource = value;
                NoOfBookPopUpHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("NoOfBookItemsSource");
            }
        }
        /// <summary>
        /// Copies the chosen count's text into NoOfBook and re-marks the list. The value must not
        /// be null.
        /// </summary>
        public PopupDropDownModel NoOfBookItemSelected
        {
            get { return _NoOfBookItemSelected; }
            set
            {
                _NoOfBookItemSelected = value;
                UpdateNoOfBookList(value);
                NoOfBook.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(NoOfBook.Value);
                OnPropertyChanged("NoOfBookItemSelected");
            }
        }
        /// <summary>
        /// Marks the chosen count in NoOfBookItemsSource, following the same pattern as the other
        /// list updaters.
        /// </summary>
        private void UpdateNoOfBookList(PopupDropDownModel ci)
        {
            if (ci != null && NoOfBookItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _options = new ObservableCollection<PopupDropDownModel>(NoOfBookItemsSource);
                foreach (var p in _options)
                {
                    p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                }
                NoOfBookItemsSource = _options;
            }
        }

        #region
        public int MonthsAhead
        {
            get
            {
                return _monthsahead;
            }
            set
            {
                _monthsahead = value;
                OnPropertyChanged("MonthsAhead");
            }
        }
        public IList<BFDictionary<string, string>> parsedResponse
        {
            get
            {
                return _parsedResponse;
            }
            set
            {
                _parsedResponse = value;

                OnPropertyChanged("parsedResponse");
            }
        }
        public PropertyBase txtRequestTime
        {
            get { return _txtRequestTime; }
            set
            {
                _txtRequestTime = value;
                OnPropertyChanged("txtRequestTime");
            }
        }

        public PropertyBase txtRequestdate
        {
            get { return _txtRequestdate; }
            set
            {
                _txtRequestdate = value;
                OnPropertyChanged("txtRequestdate");
            }
        }

      

        /// <summary>
        /// Always reads as today's date at midnight, because the getter refreshes the field on
        /// every read. Assigning it only raises the change notice, and the next read replaces the
        /// assigned value.
        /// </summary>
        public DateTime MinDOB
        {
            get
            {
                _minDOB = DateTime.Now.Date;
                return _minDOB;
            }
            set
            {
                _minDOB = value;
                OnPropertyChanged("MinDOB");
            }
        }
        public DateTime MaxDOB
        {
            get { return _maxDOB; }
            set
            {
                _maxDOB = value;
                OnPropertyChanged("MaxDOB");
            }
        }
        /// <summary>
        /// SetProperties refreshes this on each appearance, holding the date part only.
        /// </summary>
        public DateTime CurrentDate
        {
            get { return _currentDate; }
            set
            {
                _currentDate = value;
                OnPropertyChanged("CurrentDate");
            }
        }
        /// <summary>
        /// The time picker's starting time; it keeps its default of zero until SetProperties runs.
        /// </summary>
        public TimeSpan CurrentTime
        {
            get { return _currentTime; }
            set
            {
                _currentTime = value;
                OnPropertyChanged("CurrentTime");
            }
        }

        public PropertyBase RequestFee
        {
            get { return _RequestFee; }
            set
            {
                _RequestFee = value;
                OnPropertyChanged("RequestFee");
            }
        }
        
        /// <summary>
        /// Bound height of the request type pop-up, set from RequestTypeItemsSource's setter.
        /// </summary>
        public double RequestTypePopupHeight
        {
            get => _RequestTypePopupHeight;
            set
            {
                _RequestTypePopupHeight = value;
                OnPropertyChanged("RequestTypePopupHeight");
            }
        }
        public double PushUpBranchPopupHeight
        {
            get => _PushUpBranchPopupHeight;
            set
            {
                _PushUpBranchPopupHeight = value;
                OnPropertyChanged("PushUpBranchPopupHeight");
            }
        }
        /// <summary>
        /// Bound height of the number-of-books pop-up, set from NoOfBookItemsSource's setter.
        /// </summary>
        public double NoOfBookPopUpHeight
        {
            get => _NoOfBookPopUpHeight;
            set
            {
                _NoOfBookPopUpHeight = value;
                OnPropertyChanged("NoOfBookPopUpHeight");
            }
        }

        #endregion



        #endregion
    }
}
