/*
 * Backs a standing-order entry form. Each bound field is a PropertyBase or a plain property, and
 * every setter raises OnPropertyChanged. It also keeps the account, frequency and recurring-day
 * dropdown lists. Taps arrive through EntryTappedCommand as a string key: ProcessKeyTapped either
 * opens one of four named popups over a screen snapshot or shows and focuses an entry or date
 * picker, and ResetPopups hides the popups again. Picking a source account fills the source
 * display text, currency, account number and currency symbol, then rebuilds the destination list
 * without that account. Picking a destination fills its fields and sets isShowRate when the two
 * currency codes differ. ContentPage must be set before any tap, since every branch looks up
 * controls on it by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    /// <summary>
    /// The selection setters run their side effects (list marking, parsing, filtering) in a fixed
    /// order inside the setter, so assigning them from code has the same effect as a pick in the
    /// UI.
    /// </summary>
    public class VMStandingOrder : ViewModelBase
    {
        /// <summary>
        /// Bound by the form's controls; its string parameter is the key that ProcessKeyTapped
        /// matches, such as "ddlTransferFrom" or "txtAmount".
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        private DateTime _startDateRecurring;
        private IList<BFDictionary<string, string>> _parsedResponse;
        /// <summary>
        /// Backing field of EndDateRecurring.
        /// </summary>
        private DateTime _maxDOB;
        private DateTime _EndDate;
        private bool _isShowRate;

        private DateTime _txtRecurringDate;
        private bool _isPromoCode;

        private PropertyBase _RecurringDateStart = new PropertyBase();
        /// <summary>
        /// Its Value is parsed as yyyyMMdd by the endDate branch of ProcessKeyTapped to set the end
        /// picker's earliest date.
        /// </summary>
        private PropertyBase _RDStart = new PropertyBase();
        private PropertyBase _RDEnd = new PropertyBase();
        private PropertyBase _RecurringDateEnd = new PropertyBase();

        private PropertyBase _Notes = new PropertyBase();
        private PropertyBase _Amount = new PropertyBase();
        private PropertyBase _StandingOrderName = new PropertyBase();

        private string _AccountHolder = string.Empty;

        private PropertyBase _TransferFrom = new PropertyBase();
        /// <summary>
        /// UpdateTransferFromList replaces this collection rather than editing it, so that the
        /// AccountItemsSource setter recomputes TransferFromPopupHeight.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

        private PropertyBase _AccntNumberFrom = new PropertyBase();

        private PropertyBase _TransferCurrency = new PropertyBase();


        private PropertyBase _AccntNumberTO = new PropertyBase();

        private PropertyBase _TransferTo = new PropertyBase();
        /// <summary>
        /// FilterTransferToList edits this collection in place, while FilterTransferTo and
        /// UpdateTransferToList replace it; only a replacement runs the setter that recomputes
        /// TransferToPopupHeight.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _accountToItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _TransferToItemSelected = new PopupDropDownModel();

        private PropertyBase _TransferToCurrency = new PropertyBase();

        private PropertyBase _Frequency = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _FrequencyItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _FrequencyItemSelected = new PopupDropDownModel();

        private PropertyBase _RecurringDate = new PropertyBase();
        private PropertyBase _EndDateRecurringDate = new PropertyBase();
        private PropertyBase _RecurringDay = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _RecurringDayItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _RecurringDayItemSelected = new PopupDropDownModel();

        private string _minRecurringDate = string.Empty;

        /// <summary>
        /// Starts true and is cleared the first time the end date picker is opened through
        /// ProcessKeyTapped.
        /// </summary>
        private bool _endDateOptionalFirstCall = true;

        private PropertyBase _promoCode = new PropertyBase();

        private double _FrequencyPopupHeight;
        private double _RecurringPopupHeight;

        private string _exchangeRate = "0.00";
        private string _exchangecurrency = string.Empty;
        private string _transferFee = string.Empty;
        private bool _transferFeeVisible;
        private bool _isCrossCurr;
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private string _transferfeeamount = string.Empty;

        private bool _isStartDateSet;
        private string _equiamount = string.Empty;

        private string _equivalentamount = string.Empty;

        string destinationbranchcode = string.Empty;

        private string _displayrateconversion = string.Empty;
        private bool _servicelimerror;

        public IList<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
        public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();

        /// <summary>
        /// Sets the header text and navigation colours and wires EntryTappedCommand; list contents
        /// and the page are supplied from outside.
        /// </summary>
        public VMStandingOrder()
        {
            HeaderText = BankFlexResx.label_new_STO;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";

            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>
        /// Used both as the start picker's date and as its MinimumDate when the RecurringDate key
        /// is tapped.
        /// </summary>
        public DateTime startDateRecurring
        {
            get => _startDateRecurring;
            set
            {
                _startDateRecurring = value;
                OnPropertyChanged(nameof(startDateRecurring));

            }
        }
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get => _parsedResponse;
            set
            {
                _parsedResponse = value;
                OnPropertyChanged(nameof(ParsedResponse));
            }
        }
        public PropertyBase RecurringDateStart
        {
            get => _RecurringDateStart;
            set
            {
                _RecurringDateStart = value;
                OnPropertyChanged(nameof(RecurringDateStart));
            }
        }
        public PropertyBase RDateStart
        {
            get => _RDStart;
            set { _RDStart = value; OnPropertyChanged(nameof(RDateStart)); }
        }
        public PropertyBase RDateEnd
        {
            get => _RDEnd;
            set { _RDEnd = value; OnPropertyChanged(nameof(RDateEnd)); }
        }
        public PropertyBase RecurringDateEnd
        {
            get => _RecurringDateEnd;
            set
            {
                _RecurringDateEnd = value;
                OnPropertyChanged(nameof(RecurringDateEnd));
            }
        }
        public DateTime EndDateRecurring
        {
            get => _maxDOB;
            set
            {
                _maxDOB = value;
                OnPropertyChanged(nameof(EndDateRecurring));
            }
        }


        /// <summary>
        /// Dispatches a tapped key. The four dropdown keys open a popup, the field keys show and
        /// focus their control, and any other non-empty key only closes the popups; a null or empty
        /// key does nothing. The popups are looked up on ContentPage on every tap, and a popup that
        /// is not found is skipped.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var tfp = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
                var ttp = ContentPage.FindByName<PopUpAccountDropDown>("TransferToPopUp");
                var fp = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
                var rp = ContentPage.FindByName<PopupDropDown>("RecurringPopup");

                if (k == "ddlTransferFrom")
                {
                    if (tfp != null)
                    {
                        // The snapshot is awaited before IsVisible is set, so ImgBAr receives the
                        // page without the popup. AppUtility.AppImpl must be set: with ?. a null
                        // AppImpl yields a null task, and awaiting it throws.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var snapshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            tfp.ImgBAr = snapshot;
                            tfp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlRecurringDay")
                {
                    if (rp != null)
                    {
                        // Same steps as the source account popup, except that the recurring popup
                        // also gets BlurImage set.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var snapshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            rp.ImgBAr = snapshot;
                            rp.IsVisible = true;
                            rp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }

                else if (k == "ddlTransferTo")
                {
                    if (ttp != null)
                    {
                        // Same steps as the source account popup, without BlurImage.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var snapshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ttp.ImgBAr = snapshot;
                            ttp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }

                else if (k == "ddlFrequency")
                {
                    // The EntryItemDropdown named by the key must be on the page. Its inner
                    // customDropdown entry is shown and focused in addition to opening the
                    // frequency popup.
                    EntryItemDropdown EID = ContentPage.FindByName<EntryItemDropdown>(k);

                    CustomEntry EDrop = EID.FindByName<CustomEntry>("customDropdown");
                    StackLayout SCE = EID.FindByName<StackLayout>("SLCustomEntry");

                    if (EDrop != null)
                    {
                        EDrop.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            EDrop.Focus();
                        });
                    }
                    if (fp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var snapshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            fp.ImgBAr = snapshot;
                            fp.IsVisible = true;
                            fp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }

                else if (k == "ddlRecurringDate")
                {
                    if (rp != null)
                    {
                        rp.IsVisible = true;
                    }
                    IsPopUpDropDownOpen = true;
                }

                else if (k == "RecurringDate")
                {
                    // The picker's Date and MinimumDate both become startDateRecurring, so no date
                    // earlier than that can be picked.
                    EntryItemDate EID = ContentPage.FindByName<EntryItemDate>(k);

                    CustomDatePicker cDate = EID.FindByName<CustomDatePicker>("customDate");
                    // On iOS, Focus is called directly and again through BeginInvokeOnMainThread.
                    // On other platforms only Focus followed at once by Unfocus runs, through
                    // BeginInvokeOnMainThread.
                    if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                    {
                        cDate.Focus();
                    }
                    cDate.Date = startDateRecurring;
                    if (cDate != null)
                    {
                        cDate.IsVisible = true;
                        cDate.MinimumDate = startDateRecurring;

                        if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                cDate.Focus();
                            });
                        }
                        else
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                cDate.Focus();
                                cDate.Unfocus();
                            });
                        }
                    }
                    // Opening a field closes any open dropdown popup.
                    ResetPopups();
                }

                else if (k == "endDate")
                {
                    EntryItemDate EID = ContentPage.FindByName<EntryItemDate>(k);

                    CustomDatePicker cDate = EID.FindByName<CustomDatePicker>("customDate");
                    // The result of TryParseExact is discarded. If RDateStart.Value is not a
                    // yyyyMMdd string, servdate is DateTime.MinValue and the earliest end date is
                    // one day after it. For a valid value, the end picker's date and minimum are
                    // the day after the start: an end on the start day cannot be picked, and a
                    // start on the last day of a month gives the first day of the next month.
                    _ = DateTime.TryParseExact(RDateStart.Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime servdate);
                    cDate.Date = servdate.AddDays(1);
                    if (cDate != null)
                    {
                        // Because this is cleared on the first opening, endDateOptionalFirstCall
                        // stays true only until the end date picker has been opened once.
                        endDateOptionalFirstCall = false;
                        cDate.IsVisible = true;
                        cDate.MinimumDate = servdate.AddDays(1);
                        if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                cDate.Focus();
                            });
                        }
                        else
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                cDate.Focus();
                                cDate.Unfocus();
                            });
                        }
                    }
                    ResetPopups();
                }
                else if (k == "txtAmount")
                {
                    // Removes the highlight from the amount field. The entry's fourth ancestor
                    // must be a Frame, and its second ancestor a StackLayout whose first child is
                    // a Label, or the casts below fail.
                    EntryItemAmount EI = ContentPage.FindByName<EntryItemAmount>(k);
                    CustomEntry CA = EI.FindByName<CustomEntry>("customAmount");
                    Label Lbl = EI.FindByName<Label>("lblCurrencySymbol");
                    if (CA != null)
                    {
                        CA.IsVisible = true;
                        var frame = CA.Parent.Parent.Parent.Parent as Frame;
                        var label = (((StackLayout)CA.Parent.Parent as StackLayout).Children[0]) as Label;
                        frame.BorderColor = Colors.Transparent;
                        label.TextColor = Colors.Gray;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            CA.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtNote")
                {
                    EntryItemEditor EI = ContentPage.FindByName<EntryItemEditor>(k);
                    CustomEditor txtNote = EI.FindByName<CustomEditor>("customText");
                    if (txtNote != null)
                    {
                        // Margin is assigned outright rather than adjusted, so repeated taps do
                        // not add up; the promo code and standing order name branches do the same.
                        txtNote.Margin = new Thickness(0, -10, 0, 0);
                        txtNote.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            txtNote.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "PromoCode")
                {
                    EntryItemText EI = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry txtPromo = EI.FindByName<CustomEntry>("customText");
                    if (txtPromo != null)
                    {
                        txtPromo.Margin = new Thickness(0, -10, 0, 0);
                        txtPromo.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            txtPromo.Focus();
                        });
                    }
                }
                else if (k == "txtStandingOrderName")
                {
                    EntryItemText EI = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry txtStandingOrderName = EI.FindByName<CustomEntry>("customText");
                    if (txtStandingOrderName != null)
                    {
                        txtStandingOrderName.Margin = new Thickness(0, -10, 0, 0);
                        txtStandingOrderName.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            txtStandingOrderName.Focus();
                        });
                    }
                    ResetPopups();
                }
                else
                {
                    ResetPopups();
                }
            }
        }

        /// <summary>
        /// Hides each of the four popups found on ContentPage and clears IsPopUpDropDownOpen. The
        /// flag is cleared even when no popup is found. ProcessKeyTapped calls this when most
        /// fields are opened and for unknown keys.
        /// </summary>
        public void ResetPopups()
        {
            var tfp = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
            var ttp = ContentPage.FindByName<PopUpAccountDropDown>("TransferToPopUp");
            var fp = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
            var rp = ContentPage.FindByName<PopupDropDown>("RecurringPopup");

            IsPopUpDropDownOpen = false;

            if (tfp != null)
            {
                tfp.IsVisible = false;
            }

            if (ttp != null)
            {
                ttp.IsVisible = false;
            }

            if (fp != null)
            {
                fp.IsVisible = false;
            }

            if (rp != null)
            {
                rp.IsVisible = false;
            }
        }


        public PropertyBase Notes
        {
            get => _Notes;
            set
            {
                _Notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }


        public PropertyBase Amount
        {
            get => _Amount;
            set
            {
                _Amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }

        public PropertyBase StandingOrderName
        {
            get => _StandingOrderName;
            set
            {
                _StandingOrderName = value;
                OnPropertyChanged(nameof(StandingOrderName));
            }
        }

        public string AccountHolder
        {
            get => _AccountHolder;
            set
            {
                _AccountHolder = value;
                OnPropertyChanged(nameof(AccountHolder));
            }
        }


        public PropertyBase TransferFrom
        {
            get => _TransferFrom;
            set
            {
                _TransferFrom = value;
                OnPropertyChanged(nameof(TransferFrom));
            }
        }

        /// <summary>
        /// Assigning a new collection recomputes TransferFromPopupHeight with the account dropdown
        /// key; calling Add or Clear on the existing collection does not.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get => _accountItemsSource;
            set
            {
                _accountItemsSource = value;
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(AccountItemsSource));
            }
        }

        /// <summary>
        /// Runs in this order: mark the picked item in the list, fill the source fields from value,
        /// then rebuild the destination list. AccntNumberFrom must be set before
        /// FilterTransferToList, which drops the account whose number equals it. value must not be
        /// null, and OptionCurrency must have at least three characters, or Substring throws.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get => _TransferFromItemSelected;
            set
            {
                _TransferFromItemSelected = value;
                UpdateTransferFromList(value);

                // OptionValue is split on '|' with empty pieces dropped, but blank pieces are
                // kept: "A1 | " yields "A1 " and " ", two pieces. With no pieces (an empty
                // OptionValue), the source fields keep their earlier values, yet the destination
                // list is still rebuilt and cleared.
                string[] currencyRaw = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                if (currencyRaw.Length > 0)
                {
                    string currencyCode = value.OptionCurrency.Substring(0, 3);

                    // For OptionText "Savings (main)" and OptionValue "A1 | ", TransferFrom.Value
                    // becomes "Savings (A1 ) ". The marker is removed, but the space before it
                    // remains.
                    if (value.OptionText.Contains("(main)"))
                    {

                        TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + currencyRaw[0] + ") ";
                    }
                    else
                    {
                        TransferFrom.Value = value.OptionText + "(" + currencyRaw[0] + ") ";
                    }

                    // The full OptionCurrency goes into TransferCurrency.Value; later reads take
                    // only its first three characters as the code.
                    TransferCurrency.Value = value.OptionCurrency;

                    // The USD-equivalent fields change only when a row matches the three-letter
                    // code; otherwise they keep the values from an earlier pick. SingleOrDefault
                    // throws if more than one row carries that code.
                    if (EquivalentDataBundle.Any(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3))))
                    {
                        EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();

                        EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
                    }

                    // Removing every '|' and trimming turns "A1 | " into "A1", the form that
                    // FilterTransferToList compares with AccountNumber.
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();

                    // A symbol is used only when OptionValue split into more than one piece and
                    // CurrencySymbolMap contains the code; otherwise SourceAccountCurrency is
                    // empty and CurrencySymbolToShow becomes false.
                    SourceAccountCurrency = currencyRaw.Length > 1 ? CurrencySymbolMap.ContainsKey(currencyCode) ? CurrencySymbolMap[currencyCode] : string.Empty : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // Sets a shared AppUtility value, so the source currency's decimal places
                    // apply to any code that reads DecimalPlacesRequired afterwards.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currencyCode);
                }
                FilterTransferToList(value);
                OnPropertyChanged(nameof(TransferFromItemSelected));
            }
        }

        /// <summary>
        /// Rebuilds the destination choices from FromAccountList, leaving out the account whose
        /// AccountNumber equals AccntNumberFrom.Value. Each OptionValue is built as the account
        /// number plus " | ", the shape that TransferToItemSelected splits.
        /// </summary>
        private void FilterTransferToList(PopupDropDownModel value)
        {
            // Clear and Add edit the collection in place, so the AccountToItemsSource setter and
            // its height recompute do not run here.
            AccountToItemsSource.Clear();

            foreach (var acc in FromAccountList.Where(s => !s.AccountNumber.Equals(AccntNumberFrom.Value)).Select(s => s).ToList())
            {
                AccountToItemsSource.Add(new PopupDropDownModel(acc.AccountHolderName + " " + BankFlexResx.label_account_small_case, acc.AccountNumber + " | ", acc.Currency + " " + acc.Amount + " ",
                    acc.AccountNumber, acc.Currency, AppUtility.FormatAccountNumberForDisplay(acc.AccountNumber), ""));
            }
            // The destination text and currency are emptied after each source change, while
            // AccntNumberTO and isShowRate keep their values.
            TransferTo.Value = string.Empty;
            TransferToCurrency.Value = string.Empty;
        }

        /// <summary>
        /// Applies the same filter as FilterTransferToList, but builds the list with
        /// AppUtility.CreateDataSourceForToAccountDropDown and assigns it through the setter, so
        /// TransferToPopupHeight is recomputed.
        /// </summary>
        private void FilterTransferTo(PopupDropDownModel value)
        {
            AccountToItemsSource.Clear();
            IList<DropDownAccountModel> result = FromAccountList.Where(s => !s.AccountNumber.Equals(AccntNumberFrom.Value)).Select(s => s).ToList();
            AccountToItemsSource = AppUtility.CreateDataSourceForToAccountDropDown(result, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
            TransferTo.Value = string.Empty;
            TransferToCurrency.Value = string.Empty;
        }

        public PropertyBase AccntNumberFrom
        {
            get => _AccntNumberFrom;
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged(nameof(AccntNumberFrom));
            }
        }

        public PropertyBase TransferCurrency
        {
            get => _TransferCurrency;
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));
            }
        }

        /// <summary>
        /// Sets IsVisible true on each item whose OptionValue equals the pick and false on all
        /// others; a null pick, or one whose OptionValue is not in the list, changes nothing. The
        /// copy holds the same item objects, and assigning it through the setter raises the change
        /// notification and recomputes the popup height.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> cil = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                foreach (PopupDropDownModel item in cil)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                AccountItemsSource = cil;
            }
        }

        public PropertyBase AccntNumberTO
        {
            get => _AccntNumberTO;
            set
            {
                _AccntNumberTO = value;
                OnPropertyChanged(nameof(AccntNumberTO));
            }
        }

        public PropertyBase TransferTo
        {
            get => _TransferTo;
            set
            {
                _TransferTo = value;
                OnPropertyChanged(nameof(TransferTo));
            }
        }

        public ObservableCollection<PopupDropDownModel> AccountToItemsSource
        {
            get => _accountToItemsSource;
            set
            {
                _accountToItemsSource = value;
                TransferToPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(AccountToItemsSource));
            }
        }

        /// <summary>
        /// Fills the destination fields from value the same way the source is filled, but without
        /// removing "(main)", and then decides isShowRate. value must not be null.
        /// </summary>
        public PopupDropDownModel TransferToItemSelected
        {
            get => _TransferToItemSelected;
            set
            {
                _TransferToItemSelected = value;
                UpdateTransferToList(value);

                // For an OptionValue built by FilterTransferToList, the first piece is the account
                // number with a trailing space.
                string[] currencyRaw = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                if (currencyRaw.Length > 0)
                {
                    TransferTo.Value = value.OptionText + "(" + currencyRaw[0] + ") ";
                    TransferToCurrency.Value = value.OptionCurrency;
                    AccntNumberTO.Value = value.OptionValue.Replace("|", "").Trim();
                    // When TransferCurrency.Value has at least two characters, the first three
                    // characters of both currencies are compared, so both then need at least
                    // three. For example, "USD 10" against "KHR 5" sets true, and "USD" against
                    // "USD 1" sets false. A shorter TransferCurrency.Value, as before any source
                    // pick, gives false.
                    if ((TransferCurrency.Value.Length >= 2) && (!TransferCurrency.Value.Substring(0, 3).Equals(TransferToCurrency.Value.Substring(0, 3))))
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }
                }

                OnPropertyChanged(nameof(TransferToItemSelected));
            }
        }

        public PropertyBase TransferToCurrency
        {
            get => _TransferToCurrency;
            set
            {
                _TransferToCurrency = value;
                OnPropertyChanged(nameof(TransferToCurrency));
            }
        }
        /// <summary>
        /// Same marking as UpdateTransferFromList, applied to the destination list and
        /// TransferToPopupHeight.
        /// </summary>
        private void UpdateTransferToList(PopupDropDownModel ci)
        {
            if (ci != null && AccountToItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> cil = new ObservableCollection<PopupDropDownModel>(AccountToItemsSource);
                foreach (var item in cil)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                AccountToItemsSource = cil;
            }
        }

        public PropertyBase Frequency
        {
            get => _Frequency;
            set
            {
                _Frequency = value;
                OnPropertyChanged(nameof(Frequency));
            }
        }

        /// <summary>
        /// Uses the plain dropdown height key, not the account key used by the two account lists.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> FrequencyItemsSource
        {
            get => _FrequencyItemsSource;
            set
            {
                _FrequencyItemsSource = value;
                FrequencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(FrequencyItemsSource));
            }
        }

        /// <summary>
        /// value must not be null, since OptionText is read without a check. IsFieldLabelVisible is
        /// shared with RecurringDayItemSelected, so whichever pick comes later decides it.
        /// </summary>
        public PopupDropDownModel FrequencyItemSelected
        {
            get => _FrequencyItemSelected;
            set
            {
                _FrequencyItemSelected = value;
                UpdateFrequencyList(value);

                Frequency.Value = value.OptionText;

                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_Frequency.Value);

                OnPropertyChanged(nameof(FrequencyItemSelected));
            }
        }

        private void UpdateFrequencyList(PopupDropDownModel ci)
        {
            if (ci != null && FrequencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> cil = new ObservableCollection<PopupDropDownModel>(FrequencyItemsSource);
                foreach (var item in cil)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                FrequencyItemsSource = cil;
            }
        }

        public PropertyBase RecurringDate
        {
            get => _RecurringDate;
            set
            {
                _RecurringDate = value;
                OnPropertyChanged(nameof(RecurringDate));
            }
        }
        public PropertyBase EndDateRecurringDate
        {
            get => _EndDateRecurringDate;
            set
            {
                _EndDateRecurringDate = value;
                OnPropertyChanged(nameof(EndDateRecurringDate));
            }
        }

        public PropertyBase RecurringDay
        {
            get => _RecurringDay;
            set
            {
                _RecurringDay = value;
                OnPropertyChanged(nameof(RecurringDay));
            }
        }

        public ObservableCollection<PopupDropDownModel> RecurringDayItemsSource
        {
            get => _RecurringDayItemsSource;
            set
            {
                _RecurringDayItemsSource = value;
                RecurringPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(RecurringDayItemsSource));
            }
        }

        /// <summary>
        /// Unlike FrequencyItemSelected, a null value or an empty OptionText keeps the previous
        /// RecurringDay.Value, and IsFieldLabelVisible then reflects that earlier value.
        /// </summary>
        public PopupDropDownModel RecurringDayItemSelected
        {
            get => _RecurringDayItemSelected;
            set
            {
                _RecurringDayItemSelected = value;
                UpdateRecurringDayList(value);

                if (value != null && !string.IsNullOrEmpty(value.OptionText))
                {
                    RecurringDay.Value = value.OptionText;
                }

                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_RecurringDay.Value);

                OnPropertyChanged(nameof(RecurringDayItemSelected));
            }
        }

        private void UpdateRecurringDayList(PopupDropDownModel ci)
        {
            if (ci != null && RecurringDayItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> cil = new ObservableCollection<PopupDropDownModel>(RecurringDayItemsSource);
                foreach (var item in cil)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                RecurringDayItemsSource = cil;
            }
        }

        public string MinRecurringDate
        {
            get => _minRecurringDate;
            set
            {
                _minRecurringDate = value;
                OnPropertyChanged(nameof(MinRecurringDate));
            }
        }

        public DateTime EndDate
        {
            get => _EndDate;
            set
            {
                _EndDate = value;
                OnPropertyChanged(nameof(EndDate));
            }
        }
        public bool endDateOptionalFirstCall
        {
            get => _endDateOptionalFirstCall;
            set { _endDateOptionalFirstCall = value; OnPropertyChanged(nameof(endDateOptionalFirstCall)); }
        }

        /// <summary>
        /// Set by TransferToItemSelected: true when the source and destination currency codes
        /// differ.
        /// </summary>
        public bool isShowRate
        {
            get => _isShowRate;
            set
            {
                _isShowRate = value;

                OnPropertyChanged(nameof(isShowRate));
            }
        }
        public string Rate
        {
            get => "$1 = ៛4,082";
        }

        public DateTime txtRecurringDate
        {
            get => _txtRecurringDate;
            set
            {
                _txtRecurringDate = value;

                OnPropertyChanged(nameof(txtRecurringDate));
            }
        }
        public bool IsPromoCode
        {
            get => _isPromoCode;
            set { _isPromoCode = value; OnPropertyChanged(nameof(IsPromoCode)); }
        }

        public PropertyBase PromoCode
        {
            get => _promoCode;
            set
            {
                _promoCode = value;
                OnPropertyChanged(nameof(PromoCode));
            }
        }

        public string ExchangeRate
        {
            get => _exchangeRate;
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }

        public string ExchangeCurrency
        {
            get => _exchangecurrency;
            set
            {
                _exchangecurrency = value;
                OnPropertyChanged(nameof(ExchangeCurrency));
            }
        }

        public string TransferFee
        {
            get => _transferFee;
            set
            {
                _transferFee = value;
                OnPropertyChanged(nameof(TransferFee));
            }
        }

        public bool TransferFeeVisible
        {
            get => _transferFeeVisible;
            set
            {
                _transferFeeVisible = value;
                OnPropertyChanged(nameof(TransferFeeVisible));
            }
        }

        public bool isCrossCurr
        {
            get => _isCrossCurr;
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged(nameof(isCrossCurr));
            }
        }

        public string LowPriorityCurr
        {
            get => _lowprioritycurr;
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged(nameof(LowPriorityCurr));
            }
        }

        public string HighPriorityCurr
        {
            get => _highprioritycurr;
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged(nameof(HighPriorityCurr));
            }
        }

        public bool IsStartDateSet
        {
            get => _isStartDateSet;
            set
            {
                _isStartDateSet = value;
                OnPropertyChanged(nameof(IsStartDateSet));
            }
        }

        public string TransferFeeAmount
        {
            get => _transferfeeamount;
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }

        public string EquiAmount
        {
            get => _equiamount;
            set
            {
                _equiamount = value;
                OnPropertyChanged(nameof(EquiAmount));
            }
        }

        public string EquivalentAmount
        {
            get => _equivalentamount;
            set
            {
                _equivalentamount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }

        public string DestinationBranchCode
        {
            get => destinationbranchcode;
            set
            {
                destinationbranchcode = value;
                OnPropertyChanged(nameof(DestinationBranchCode));
            }
        }


        public string DisplayRateConversion
        {
            get => _displayrateconversion;
            set
            {
                _displayrateconversion = value; OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }

        /// <summary>Set when the start date's calendar was cleared with its cancel button (the form is then not valid).</summary>
        public bool IsCalendarCancelButtonClicked { get; set; }

        /// <summary>Set when the end date's calendar was cleared with its cancel button (no end date is sent).</summary>
        public bool IsEndDateCalendarCancelButtonClicked { get; set; }

        public bool ServiceLimitError
        {
            get => _servicelimerror;
            set
            {
                _servicelimerror = value;
                OnPropertyChanged(nameof(ServiceLimitError));
            }
        }

        /// <summary>
        /// Written by the FrequencyItemsSource setter each time a new list is assigned.
        /// </summary>
        public double FrequencyPopupHeight
        {
            get => _FrequencyPopupHeight;
            set
            {
                _FrequencyPopupHeight = value;
                OnPropertyChanged(nameof(FrequencyPopupHeight));
            }
        }

        /// <summary>
        /// Written by the RecurringDayItemsSource setter each time a new list is assigned.
        /// </summary>
        public double RecurringPopupHeight
        {
            get => _RecurringPopupHeight;
            set
            {
                _RecurringPopupHeight = value;
                OnPropertyChanged(nameof(RecurringPopupHeight));
            }
        }
    }
}
