/*
 * Holds the state of a loan application form and drives its drop-down pickers, text entries and
 * validation messages for a bound page. Picking a loan type through LoanItemSelected finds the
 * product in LoanProductList by key 1822. It then builds the tenor choices, sets the rate and
 * period bounds and fills the currency picker from LoanTypeCurrencyList. Picking a currency reads
 * the same product again through loanID to set amount bounds, messages and the currency symbol, so
 * a loan type must be chosen first. The loan type, currency, repayment and duration-type setters
 * mark only the chosen item visible and reassign their item collection so the popup height is
 * recomputed. ProcessKeyTapped, run by EntryTappedCommand, finds named controls on ContentPage,
 * focuses the tapped entry and opens or closes the matching popup on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Loan
{
    public class LoanForm02ViewModel : ViewModelBase
    {

        #region constructor implementation
        /// <summary>
        /// Bound to taps on the form's entries. The constructor wires it to ProcessKeyTapped, and
        /// the command parameter is the x:Name of the tapped control.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        Microsoft.Maui.Controls.ImageSource loanDocImage;
        public Microsoft.Maui.Controls.ImageSource LoanDocImage
        {
            get => loanDocImage;
            set
            {
                loanDocImage = value;
                OnPropertyChanged(nameof(LoanDocImage));
            }
        }
        /// <summary>
        /// This backing field is public, so code that writes it directly skips the change
        /// notification that LoanDocFileName raises.
        /// </summary>
        public string _LoanDocFileName = string.Empty;
        public string LoanDocFileName
        {
            get => _LoanDocFileName;
            set
            {
                _LoanDocFileName = value;
                OnPropertyChanged(nameof(LoanDocFileName));
            }
        }

        #endregion
        /// <summary>
        /// Sets the page header text and navigation bar colour, binds EntryTappedCommand and seeds
        /// the amount message. MinBal and MaxBal still hold their default 0 here, so the message
        /// shows zeros until PaymentCurrencyItemSelected rewrites it with the chosen currency's
        /// values.
        /// </summary>
        public LoanForm02ViewModel()
        {
            HeaderText = Shared.Resources.DraraRiaResx.label_laon_application;
            NavigationBackgroundColor = "#0a3b7d";

            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            Amount.ValidationMessage = string.Format(Shared.Resources.DraraRiaResx.loan_amount_validation, MinBal, MaxBal);
        }
        Dictionary<string, string> mappedData = new Dictionary<string, string>();
        /// <summary>
        /// The setter raises no change notification, so a binding keeps showing the old dictionary
        /// after it is replaced. Changes made to its entries are not reported either.
        /// </summary>
        public Dictionary<string, string> MappedData
        {
            get { return mappedData; }
            set
            {
                mappedData = value;
            }
        }


        IList<BFDictionary<string, string>> parsedResponse = new List<BFDictionary<string, string>>();
        /// <summary>
        /// Unlike MappedData, replacing this list notifies bindings. Changes to its contents do
        /// not, because it is a plain IList.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get { return parsedResponse; }
            set
            {
                parsedResponse = value;
                OnPropertyChanged("ParsedResponse");
            }
        }
        /// <summary>
        /// Handles a tap on a form control, where k is the tapped control's name. Dropdown keys
        /// show and focus the entry, capture the screen and open their popup. Text keys focus the
        /// entry and close all popups. Any other non-empty key only closes the popups. A null or
        /// empty key does nothing at all, so any open popup stays open.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // The five popups are looked up by name on every tap. A popup that is missing from
                // the page comes back null, and its open step below is skipped.
                var cp = ContentPage.FindByName<PopupDropDown>("LoanPopup");
                var lt = ContentPage.FindByName<PopupDropDown>("LoanTenor");
                var currp = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
                var rp = ContentPage.FindByName<PopupDropDown>("PopUpRepayment");
                var dtp = ContentPage.FindByName<PopupDropDown>("PopUpDurationType");

                // Each dropdown branch follows the same order: make the inner entry visible, focus
                // it on the UI thread, then open that branch's popup. Only this loan type branch
                // uses LoanPopup.
                if (k.Equals("ddlLoanType"))
                {
                    // The control is found by the key itself, so the key must equal the x:Name of
                    // an EntryItemDropdown. Its inner entry is looked up under the name
                    // customDropdown.
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var cd = ed.FindByName<CustomEntry>("customDropdown");
                    var sld = ed.FindByName<StackLayout>("SLCustomEntry");

                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        // MainThread.BeginInvokeOnMainThread runs the focus call on the UI thread
                        // whichever thread the command fired on.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    if (cp != null)
                    {
                        // The screenshot is awaited and stored in ImgBAr before the popup is made
                        // visible. The blurred backdrop therefore shows the page without the
                        // popup, and the open flag is raised only once the popup is shown.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            cp.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cp.IsVisible = true;
                            cp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k.Equals("ddlLoanTenor"))
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var cd = ed.FindByName<CustomEntry>("customDropdown");
                    var sld = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    if (lt != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            lt.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            lt.IsVisible = true;
                            lt.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k.Equals("Currency"))
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var cd = ed.FindByName<CustomEntry>("customDropdown");
                    var sld = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    if (currp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            currp.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            currp.IsVisible = true;
                            currp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k.Equals("AmountEntry"))
                {
                    var ed = ContentPage.FindByName<EntryItemAmount>(k);
                    var cd = ed.FindByName<CustomEntry>("customAmount");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        // This relies on the exact visual tree of EntryItemAmount. The Border is
                        // four parents up from the entry, and the caption label is the first child
                        // of the StackLayout two parents up.
                        var outerBorder = cd.Parent.Parent.Parent.Parent as Border;

                        var label = (Label)((StackLayout)cd.Parent.Parent).Children[0];

                        // The stroke colour is read from the merged "Colors" resource dictionary
                        // under softBlue, and the caption turns black.
                        outerBorder.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        label.TextColor = Color.FromArgb("#000000");
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }
                    var lbl = ed.FindByName<Label>("lblCurrencySymbol");

                    ResetPopups();
                }
                else if (k.Equals("PromoCode"))
                {

                    var ed = ContentPage.FindByName<EntryItemText>(k);
                    var cd = ed.FindByName<CustomEntry>("customText");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k.Equals("txtLoanRate"))
                {

                    // The rate field is an EntryItemAmount, so its inner entry is customAmount and
                    // not customText.
                    var ed = ContentPage.FindByName<EntryItemAmount>(k);
                    var cd = ed.FindByName<CustomEntry>("customAmount");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k.Equals("txtDuration"))
                {

                    var ed = ContentPage.FindByName<EntryItemText>(k);
                    var cd = ed.FindByName<CustomEntry>("customText");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k.Equals("txtComment"))
                {
                    // The comment field is an EntryItemEditor whose inner CustomEditor is also
                    // named customText. It gets the same softBlue frame as the amount entry, but
                    // its caption turns grey instead of black.
                    var ed = ContentPage.FindByName<EntryItemEditor>(k);
                    var cd = ed.FindByName<CustomEditor>("customText");
                    if (cd != null)
                    {
                        cd.IsVisible = true;

                        // Same parent-chain lookup as the amount branch, so the editor must sit at
                        // the same depth inside its Border.
                        var outerBorder = cd.Parent.Parent.Parent.Parent as Border;
                        var label = (Label)((StackLayout)cd.Parent.Parent).Children[0];
                        outerBorder.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        label.TextColor = Color.FromArgb("#808080");

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    ResetPopups();
                }

                else if (k.Equals("ddlLabelRepayment"))
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var cd = ed.FindByName<CustomEntry>("customDropdown");
                    var sld = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    if (rp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            rp.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            rp.IsVisible = true;
                            rp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k.Equals("ddlDurationType"))
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var cd = ed.FindByName<CustomEntry>("customDropdown");
                    var sld = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (cd != null)
                    {
                        cd.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cd.Focus();
                        });
                    }

                    if (dtp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            dtp.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            dtp.IsVisible = true;
                            dtp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else
                {
                    ResetPopups();
                }
            }
        }

        bool _IsPopUp;
        public bool IsPopUp
        {
            get
            {
                return this._IsPopUp;
            }
            set
            {
                this._IsPopUp = value; OnPropertyChanged(nameof(IsPopUp));
            }
        }


		private bool _isButtonVisible = true;

		/// <summary>
		/// The lower-case name is the name bindings must use. It defaults to true.
		/// </summary>
		public bool isButtonVisible
		{
			get { return _isButtonVisible; }
			set
			{
				this._isButtonVisible = value;
				OnPropertyChanged(nameof(isButtonVisible));
			}
		}

		IList<LoanFileDataModel> selectedFileList = new List<LoanFileDataModel>();
        /// <summary>
        /// Neither this setter nor the ones for FilePlaceHolderList and DocumentTypeList raise
        /// change notification, so bindings only see changes made before they first read the list.
        /// </summary>
        public IList<LoanFileDataModel> SelectedFileList
        {
            get
            {

                return this.selectedFileList;
            }
            set { this.selectedFileList = value; }
        }
        IList<string> filePlaceHolderList = new List<string>();
        public IList<string> FilePlaceHolderList
        {
            get
            {
                return this.filePlaceHolderList;

            }
            set
            {
                this.filePlaceHolderList = value;
            }
        }
        IList<string> docTypeList = new List<string>();
        public IList<string> DocumentTypeList
        {
            get
            {
                return this.docTypeList;

            }
            set
            {
                this.docTypeList = value;
            }
        }

        bool _IsDocumentUploaded;
        /// <summary>
        /// Raises change notification, unlike the plain list properties just above it.
        /// </summary>
        public bool IsDocumentUploaded
        {
            get
            {
                return this._IsDocumentUploaded;
            }
            set
            {
                this._IsDocumentUploaded = value;
                OnPropertyChanged(nameof(IsDocumentUploaded));
            }
        }

        /// <summary>
        /// This hides the loan, currency, repayment and duration type popups and clears the open
        /// flag. The tenor popup is also hidden.
        /// </summary>
        public void ResetPopups()
        {
            // Looks up the same five popups by name on every call, so a popup missing from the
            // page is skipped. The open flag is cleared first and always, even when no popup is
            // found.
            var lp = ContentPage.FindByName<PopupDropDown>("LoanPopup");
            var lt = ContentPage.FindByName<PopupDropDown>("LoanTenor");
            var cp = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
            var rp = ContentPage.FindByName<PopupDropDown>("PopUpRepayment");
            var dtp = ContentPage.FindByName<PopupDropDown>("PopUpDurationType");

            IsPopUpDropDownOpen = false;

            if (lp != null)
            {
                lp.IsVisible = false;
            }

            if (cp != null)
            {
                cp.IsVisible = false;
            }
            if (rp != null)
            {
                rp.IsVisible = false;
            }
            if (dtp != null)
            {
                dtp.IsVisible = false;
            }
            if (lt != null)
            {
                lt.IsVisible = false;
            }
        }


        private ObservableCollection<CountryModel> _countryList = new ObservableCollection<CountryModel>();
        /// <summary>
        /// Replacing the collection notifies bindings. Adding to or removing from it is reported by
        /// ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CountryModel> CountryList
        {
            get => _countryList;
            set
            {
                _countryList = value;
                OnPropertyChanged("CountryList");
            }
        }
        private string _InstructionId = string.Empty;
        public string InstructionId
        {
            get => _InstructionId;
            set
            {
                _InstructionId = value;
                OnPropertyChanged(nameof(InstructionId));
            }
        }

        private string _AdhocInstructionId = string.Empty;
        public string AdhocInstructionId
        {
            get => _AdhocInstructionId;
            set
            {
                _AdhocInstructionId = value;
                OnPropertyChanged(nameof(AdhocInstructionId));
            }
        }

        private string _InstructionStatus = string.Empty;
        public string InstructionStatus
        {
            get => _InstructionStatus;
            set
            {
                _InstructionStatus = value;
                OnPropertyChanged(nameof(InstructionStatus));
            }
        }

        /// <summary>
        /// The whole list must be reassigned to notify bindings; adding rows to the existing List
        /// raises nothing.
        /// </summary>
        private List<BFDictionary<string, string>> _loanTypeList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> LoanTypeList
        {
            get => _loanTypeList;
            set
            {
                _loanTypeList = value;
                OnPropertyChanged(nameof(LoanTypeList));
            }
        }

        /// <summary>
        /// Currency rows for loan products. Key 1920 is matched against a product's key 1148, and
        /// key 1043 holds the currency code. Keys 1849 and 1878 are read as the minimum and maximum
        /// amount. It must be filled before a loan type is picked, because LoanItemSelected only
        /// fills the currency picker when this list has rows.
        /// </summary>
        private List<BFDictionary<string, string>> _loanTypeCurrencyList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> LoanTypeCurrencyList
        {
            get => _loanTypeCurrencyList;
            set
            {
                _loanTypeCurrencyList = value;
                OnPropertyChanged(nameof(LoanTypeCurrencyList));
            }
        }

        private Dictionary<string, string> _guestData = new Dictionary<string, string>();
        public Dictionary<string, string> GuestData
        {
            get => _guestData;
            set
            {
                _guestData = value;
                OnPropertyChanged(nameof(GuestData));
            }
        }

        private List<BFDictionary<string, string>> _RepaymentList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> RepaymentList
        {
            get => _RepaymentList;
            set
            {
                _RepaymentList = value;
                OnPropertyChanged(nameof(RepaymentList));
            }
        }

        /// <summary>
        /// Product rows matched by key 1822 against the OptionValue of the picked loan item. Keys
        /// 1918, 1148 and 2403 to 2406 are read from the matched row.
        /// </summary>
        private List<BFDictionary<string, string>> _loanProductList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> LoanProductList
        {
            get => _loanProductList;
            set
            {
                _loanProductList = value;
                OnPropertyChanged(nameof(LoanProductList));
            }
        }

        private BFDictionary<string, string> _DrarariaConfiguration = new BFDictionary<string, string>();
        public BFDictionary<string, string> DrarariaConfiguration
        {
            get => _DrarariaConfiguration;
            set
            {
                _DrarariaConfiguration = value;
                OnPropertyChanged(nameof(DrarariaConfiguration));
            }
        }

        private bool _isAmount;
        public bool isAmount
        {
            get => _isAmount;
            set
            {
                _isAmount = value;
                OnPropertyChanged(nameof(isAmount));
            }
        }

        private double _intRate;
        public double intRate
        {
            get => _intRate;
            set
            {
                _intRate = value;
                OnPropertyChanged(nameof(intRate));
            }
        }

        /// <summary>
        /// Replacing the collection notifies bindings, and item changes are reported by
        /// ObservableCollection itself.
        /// </summary>
        private ObservableCollection<LoanFileDataModel> _imageList = new ObservableCollection<LoanFileDataModel>();
        public ObservableCollection<LoanFileDataModel> ImageList
        {
            get => _imageList;
            set
            {
                _imageList = value;
                OnPropertyChanged(nameof(ImageList));
            }
        }

        private ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
        public ObservableCollection<ImageUploadModel> imageCollection
        {
            get => _imageCollection;
            set
            {
                _imageCollection = value;
                OnPropertyChanged(nameof(imageCollection));
            }
        }

        bool _IsPromoCode;
        public bool IsPromoCode
        {
            get
            {
                return this._IsPromoCode;
            }
            set
            {
                this._IsPromoCode = value; OnPropertyChanged(nameof(IsPromoCode));
            }
        }
        bool _IsPeriod;
        public bool IsPeriod
        {
            get
            {
                return this._IsPeriod;
            }
            set
            {
                this._IsPeriod = value; OnPropertyChanged(nameof(IsPeriod));
            }
        }

        /// <summary>
        /// Each PropertyBase field is used here through its Value and ValidationMessage, so a bound
        /// entry can show its text and its message from one object.
        /// </summary>
        private PropertyBase _promoCode = new PropertyBase();
        public PropertyBase PromoCode
        {
            get
            {
                return _promoCode;
            }
            set
            {
                _promoCode = value;
                OnPropertyChanged("PromoCode");
            }
        }

        /// <summary>
        /// Value is cleared whenever a currency is picked, since the allowed range depends on the
        /// currency. ValidationMessage is written by the constructor and by
        /// PaymentCurrencyItemSelected.
        /// </summary>
        private PropertyBase _amount = new PropertyBase();
        public PropertyBase Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        /// <summary>
        /// Value takes the OptionValue of the picked tenor. ValidationMessage is rebuilt from the
        /// currency minimums when a currency is picked.
        /// </summary>
        private PropertyBase _period = new PropertyBase();
        public PropertyBase Period
        {
            get
            {
                return _period;
            }
            set
            {
                _period = value;
                OnPropertyChanged(nameof(Period));
            }
        }

        bool _IscurrencyDropDownOpen;
        public bool IscurrencyDropDownOpen
        {
            get
            {
                return this._IscurrencyDropDownOpen;
            }
            set
            {
                this._IscurrencyDropDownOpen = value; OnPropertyChanged(nameof(IscurrencyDropDownOpen));
            }
        }

        /// <summary>
        /// The LoanTenorItemsSource, RepaymentItemsSource and DurationTypeItemsSource setters all
        /// write this height, so it holds the value for whichever of those lists was assigned last.
        /// </summary>
        double _LoanTenurPopupHeight;
        public double LoanTenurPopupHeight
        {
            get
            {
                return this._LoanTenurPopupHeight;
            }
            set
            {
                this._LoanTenurPopupHeight = value; OnPropertyChanged(nameof(LoanTenurPopupHeight));
            }
        }
        /// <summary>
        /// Recomputed by the LoanItemsSource setter, so it follows the loan type list only when
        /// that list is reassigned.
        /// </summary>
        double _LoanTypePopupHeight;
        public double LoanTypePopupHeight
        {
            get
            {
                return this._LoanTypePopupHeight;
            }
            set
            {
                this._LoanTypePopupHeight = value; OnPropertyChanged(nameof(LoanTypePopupHeight));
            }
        }
        double _CurrencyPopupHeight;
        public double CurrencyPopupHeight
        {
            get
            {
                return this._CurrencyPopupHeight;
            }
            set
            {
                this._CurrencyPopupHeight = value; OnPropertyChanged(nameof(CurrencyPopupHeight));
            }
        }
        /// <summary>
        /// Set true by ProcessKeyTapped once a dropdown popup is shown, and set false by
        /// ResetPopups.
        /// </summary>
        bool _IsPopUpDropDownOpen;
        public bool IsPopUpDropDownOpen
        {
            get
            {
                return this._IsPopUpDropDownOpen;
            }
            set
            {
                this._IsPopUpDropDownOpen = value; OnPropertyChanged(nameof(IsPopUpDropDownOpen));
            }
        }

        string _displayBonusRate;
        public string DisplayBonusRate
        {
            get => _displayBonusRate;
            set
            {
                _displayBonusRate = value;
                OnPropertyChanged("DisplayBonusRate");
            }
        }
        private bool _promoEnable;
        public bool PromoEnable
        {
            get
            {
                return _promoEnable;
            }
            set
            {
                _promoEnable = value;
                OnPropertyChanged("PromoEnable");
            }
        }

        /// <summary>
        /// Text taken from product keys 2403 and 2404. IsLoanDurationValid uses these values as
        /// they are for YEAR and multiplies them by 12 for MONTH.
        /// </summary>
        string _MinLoanPeriod;
        public string MinLoanPeriod
        {
            get => _MinLoanPeriod;
            set
            {
                _MinLoanPeriod = value;
                OnPropertyChanged(nameof(MinLoanPeriod));
            }
        }

        string _MaxLoanPeriod;
        public string MaxLoanPeriod
        {
            get => _MaxLoanPeriod;
            set
            {
                _MaxLoanPeriod = value;
                OnPropertyChanged(nameof(MaxLoanPeriod));
            }
        }

        /// <summary>
        /// Text taken from product keys 2405 and 2406 when a loan type with a non-empty value is
        /// picked.
        /// </summary>
        string _MinRate;
        public string MinRate
        {
            get => _MinRate;
            set
            {
                _MinRate = value;
                OnPropertyChanged(nameof(MinRate));
            }
        }

        string _MaxRate;
        public string MaxRate
        {
            get => _MaxRate;
            set
            {
                _MaxRate = value;
                OnPropertyChanged(nameof(MaxRate));
            }
        }

        /// <summary>
        /// Text taken from keys 1849 and 1878 of the currency row whose code matches the picked
        /// currency's OptionValue.
        /// </summary>
        string _MinAmount;
        public string MinAmount
        {
            get => _MinAmount;
            set
            {
                _MinAmount = value;
                OnPropertyChanged(nameof(MinAmount));
            }
        }

        string _MaxAmount;
        public string MaxAmount
        {
            get => _MaxAmount;
            set
            {
                _MaxAmount = value;
                OnPropertyChanged(nameof(MaxAmount));
            }
        }


        /// <summary>
        /// The setter also builds DisplayBonusRate. For example, 1.5 gives "1.5% p.a.", and
        /// DisplayBonusRate raises its own notification before BonusRate does.
        /// </summary>
        double _bonusRate;
        public double BonusRate
        {
            get => _bonusRate;
            set
            {
                _bonusRate = value;
                DisplayBonusRate = $"{value}% p.a.";
                OnPropertyChanged(nameof(BonusRate));
            }
        }

        private PropertyBase _loanType = new PropertyBase();
        public PropertyBase LoanType
        {
            get
            {
                return _loanType;
            }
            set
            {
                _loanType = value;
                OnPropertyChanged("LoanType");
            }
        }

        /// <summary>
        /// Holds the rate entry tapped through txtLoanRate.
        /// </summary>
        private PropertyBase _LoanRate = new PropertyBase();
        public PropertyBase LoanRate
        {
            get
            {
                return _LoanRate;
            }
            set
            {
                _LoanRate = value;
                OnPropertyChanged("LoanRate");
            }
        }

        string _RateValidationMsg;
        public string RateValidationMsg
        {
            get
            {
                return _RateValidationMsg;
            }
            set
            {
                _RateValidationMsg = value;
                OnPropertyChanged("RateValidationMsg");
            }
        }

        /// <summary>
        /// Like IsDurationValid, the true or false value here is whatever code sets; this file
        /// never writes it or RateValidationMsg.
        /// </summary>
        bool _IsRateValid;
        public bool IsRateValid
        {
            get => _IsRateValid;
            set
            {
                _IsRateValid = value;
                OnPropertyChanged(nameof(IsRateValid));
            }
        }

        string _AmountValidationMsg;
        public string AmountValidationMsg
        {
            get
            {
                return _AmountValidationMsg;
            }
            set
            {
                _AmountValidationMsg = value;
                OnPropertyChanged("AmountValidationMsg");
            }
        }

        bool _IsAmountValid;
        public bool IsAmountValid
        {
            get => _IsAmountValid;
            set
            {
                _IsAmountValid = value;
                OnPropertyChanged(nameof(IsAmountValid));
            }
        }

        private PropertyBase _Comment = new PropertyBase();
        public PropertyBase Comment
        {
            get => _Comment;
            set
            {
                _Comment = value;
                OnPropertyChanged(nameof(Comment));
            }
        }

        private PropertyBase _LoanDuration = new PropertyBase();
        public PropertyBase LoanDuration
        {
            get => _LoanDuration;
            set
            {
                _LoanDuration = value;
                OnPropertyChanged(nameof(LoanDuration));
            }
        }

        /// <summary>
        /// Filled by IsLoanDurationValid with the allowed bounds when the duration is out of range,
        /// and cleared when it is in range.
        /// </summary>
        string _DurationValidationMsg;
        public string DurationValidationMsg
        {
            get => _DurationValidationMsg;
            set
            {
                _DurationValidationMsg = value;
                OnPropertyChanged(nameof(DurationValidationMsg));
            }
        }

        /// <summary>
        /// IsLoanDurationValid sets this true when the duration is out of range with a duration
        /// type chosen, and false when it is in range. So true here means DurationValidationMsg
        /// holds an error.
        /// </summary>
        bool _IsDurationValid;
        public bool IsDurationValid
        {
            get => _IsDurationValid;
            set
            {
                _IsDurationValid = value;
                OnPropertyChanged(nameof(IsDurationValid));
            }
        }

        /// <summary>
        /// The setter recomputes LoanTypePopupHeight from the new items. Because of that,
        /// UpdateTitleList reassigns a copied collection instead of editing this one in place.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _loanItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> LoanItemsSource
        {
            get => _loanItemsSource;
            set
            {
                _loanItemsSource = value;
                LoanTypePopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(LoanItemsSource));
            }
        }

        /// <summary>
        /// Reassigned as a fresh collection by LoanItemSelected, which also sets
        /// LoanTenurPopupHeight through this setter.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _loanTenorItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> LoanTenorItemsSource
        {
            get => _loanTenorItemsSource;
            set
            {
                _loanTenorItemsSource = value;
                LoanTenurPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(LoanTenorItemsSource));
            }
        }

        /// <summary>
        /// Set by PaymentCurrencyItemSelected from key 1849 of the matching currency row, or 0 when
        /// no product matches loanID.
        /// </summary>
        decimal _minBal;
        public decimal MinBal
        {
            get => _minBal;
            set
            {
                _minBal = value;
                OnPropertyChanged(nameof(MinBal));
            }
        }

        /// <summary>
        /// Read from product key 1918 and used as the upper bound of the tenor choices.
        /// </summary>
        decimal _loanPeriod;
        public decimal LoanPeriod
        {
            get => _loanPeriod;
            set
            {
                _loanPeriod = value;
                OnPropertyChanged(nameof(LoanPeriod));
            }
        }

        /// <summary>
        /// Set from key 1878 of the matching currency row, and shown in the amount message.
        /// </summary>
        decimal _maxBal;
        public decimal MaxBal
        {
            get => _maxBal;
            set
            {
                _maxBal = value;
                OnPropertyChanged(nameof(MaxBal));
            }
        }

        /// <summary>
        /// Both ids get the key 1822 value of the product matching the picked loan type, which
        /// equals that item's OptionValue when a product matches.
        /// </summary>
        string _loanProductID;
        public string loanProductID
        {
            get => _loanProductID;
            set
            {
                _loanProductID = value;
                OnPropertyChanged(nameof(loanProductID));
            }
        }

        string _loanID;
        /// <summary>
        /// PaymentCurrencyItemSelected uses this id to find the product again, so a currency picked
        /// before any loan type finds no product.
        /// </summary>
        public string loanID
        {
            get => _loanID;
            set
            {
                _loanID = value;
                OnPropertyChanged(nameof(loanID));
            }
        }


        bool _SupportingDocumentToShow;
        public bool SupportingDocumentToShow
        {
            get => _SupportingDocumentToShow;
            set
            {
                _SupportingDocumentToShow = value;
                OnPropertyChanged(nameof(SupportingDocumentToShow));
            }
        }

        /// <summary>
        /// Selecting a loan type resets everything that depends on the product: the tenor list, the
        /// ids, the rate and period bounds and the currency choices. The change notification is
        /// raised last, after these values are set.
        /// </summary>
        PopupDropDownModel _loanItemSelected = new PopupDropDownModel();
        public PopupDropDownModel LoanItemSelected
        {
            get => _loanItemSelected;
            set
            {
                _loanItemSelected = value;
                // Marks only the picked item visible in the loan type list before any lookup runs.
                UpdateTitleList(value);
                LoanType.Value = value.OptionText;
                // The previous currency may not exist for the new product, so its text is cleared.
                PaymentCurrency.Value = string.Empty;

                // Reads key 1918 of the product whose key 1822 equals the picked value. For
                // example, if it yields 3, the loop below builds tenors "1", "2" and "3", and a
                // value of 0 or less gives an empty list.
                LoanPeriod = AppUtility.TryCastToDecimal(LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["1918"]).FirstOrDefault());
                var loanTenorItemsSource = new ObservableCollection<PopupDropDownModel>();
                // The loop compares an int with a decimal, so a fractional period such as 2.5
                // gives the tenors "1" and "2".
                for (var i = 1; i <= LoanPeriod; i++)
                {
                    decimal num = i;
                    loanTenorItemsSource.Add(new PopupDropDownModel(num.ToString(), num.ToString()));
                }
                LoanTenorItemsSource = loanTenorItemsSource;
                loanProductID = Convert.ToString(LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["1822"]).FirstOrDefault());
                loanID = Convert.ToString(LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["1822"]).FirstOrDefault());
                // The T&C flag is only ever turned on here, so picking a loan type without a
                // matching product leaves it as it was.
                if (!string.IsNullOrEmpty(loanProductID))
                {
                    IsTnCVisible = true;
                }
                if(!string.IsNullOrEmpty(value.OptionValue))
                {
                    MinRate = LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["2405"]).FirstOrDefault();
                    MaxRate = LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["2406"]).FirstOrDefault();

                    MinLoanPeriod = LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["2403"]).FirstOrDefault();
                    MaxLoanPeriod = LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).Select(x => x["2404"]).FirstOrDefault();
                }

                // Runs only when the picked item has a value and currency rows exist. Otherwise
                // the currency picker keeps its earlier items.
                if (!string.IsNullOrEmpty(value.OptionValue) && LoanTypeCurrencyList.Count > 0)
                {
                    Dictionary<string, string> SelectedProductList = LoanProductList.Where(x => x["1822"].Equals(value.OptionValue)).FirstOrDefault();

                    // Collects key 1043 (the currency code) from every currency row whose key 1920
                    // equals the product's key 1148.
                    var dropDownCurrencyItems = LoanTypeCurrencyList.Where(x => x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1043"]).ToList();

                    // Clear and Add change the existing collection in place, so the
                    // PaymentCurrencyItemsSource setter, and with it CurrencyPopupHeight, is not
                    // run here.
                    PaymentCurrencyItemsSource.Clear();

                    foreach (var item in dropDownCurrencyItems)
                    {
                        // Each currency is added with the same code as both text and value, and a
                        // null code becomes an empty string.
                        PaymentCurrencyItemsSource.Add(new PopupDropDownModel(item ?? "", item ?? ""));
                    }
                }
                // PaymentCurrencyItemSelected also writes this flag, so it reflects whichever of
                // the two selections was made last.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_loanType.Value) ? true : false;
                OnPropertyChanged("LoanItemSelected");
            }
        }

        private string _OTPId = string.Empty;
        public string OTPId
        {
            get => _OTPId;
            set
            {
                _OTPId = value;
                OnPropertyChanged(nameof(OTPId));
            }
        }


        /// <summary>
        /// Builds an upload placeholder tile with a glyph icon and no remove button. The colour is
        /// parsed from a hex string such as "#0a3b7d", and the box style is read from the "Styles"
        /// dictionary; it is null when that entry is not a Style.
        /// </summary>
        public ImageUploadModel createCameraIcon(string pH, int i, string iconValue, string hexValue)
        {

            ImageUploadModel IUM = new ImageUploadModel
            {
                iconUnicode = iconValue,
                boxColor = Color.FromArgb(hexValue),
                boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
                isGlyphVisible = true,
                isremoveBtnVisible = false,
                FrameID = i,
                docplaceHolder = pH
            };
            return IUM;
        }

        /// <summary>
        /// Skips the update when the item is null or is not in LoanItemsSource. Otherwise only the
        /// matching item stays visible.
        /// </summary>
        void UpdateTitleList(PopupDropDownModel ci)
        {
            if (ci != null && LoanItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                // The copy holds the same item objects, so the IsVisible changes below also apply
                // to the items of the old collection.
                var _lis = new ObservableCollection<PopupDropDownModel>(LoanItemsSource);

                foreach (var li in _lis)
                {
                    // For example, if the picked value is "A" and the items are "A" and "B", "A"
                    // becomes visible and "B" hidden.
                    li.IsVisible = ci.OptionValue.Equals(li.OptionValue);
                }

                // Reassigning runs the setter, which recomputes LoanTypePopupHeight and notifies
                // bindings.
                LoanItemsSource = _lis;
            }
        }

        /// <summary>
        /// Checks a duration against the product's period bounds in the chosen unit, and updates
        /// IsDurationValid and DurationValidationMsg. For example, with MinLoanPeriod "1" and
        /// MaxLoanPeriod "5", YEAR allows 1 to 5 and MONTH allows 12 to 60, so "24" passes as MONTH
        /// but fails as YEAR.
        /// </summary>
        public bool IsLoanDurationValid(string _duration)
        {
            double dayBal = AppUtility.TryCastToDouble(_duration);
            double lowBal = 0;
            double upBal = 0;
            if (DurationTypeItemsSelected.OptionValue.Equals("YEAR"))
            {
                lowBal = AppUtility.TryCastToDouble(MinLoanPeriod);
                upBal = AppUtility.TryCastToDouble(MaxLoanPeriod);
            }
            else if (DurationTypeItemsSelected.OptionValue.Equals("MONTH"))
            {
                lowBal = AppUtility.TryCastToDouble(MinLoanPeriod) * 12;
                upBal = AppUtility.TryCastToDouble(MaxLoanPeriod) * 12;
            }
            // Both bounds are inclusive. With an option value other than YEAR or MONTH, both
            // bounds stay 0, so only a duration of 0 passes.
            if (dayBal >= lowBal && dayBal <= upBal)
            {
                IsDurationValid = false;
                DurationValidationMsg = string.Empty;
                return true;
            }
            else if (DurationTypeItemsSelected is not null && !string.IsNullOrEmpty(DurationTypeItemsSelected.OptionValue))
            {
                IsDurationValid = true;
                DurationValidationMsg = string.Format(Shared.Resources.DraraRiaResx.msg_duration_validation, lowBal, upBal);
            }
            return false;
        }

        private PropertyBase _PaymentCurrency = new PropertyBase();
        public PropertyBase PaymentCurrency
        {
            get
            {
                return _PaymentCurrency;
            }
            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged("PaymentCurrency");
            }
        }

        /// <summary>
        /// The setter recomputes CurrencyPopupHeight. UpdatePaymentCurrencyList reassigns this
        /// property for that reason, while LoanItemSelected edits the collection in place.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get => _PaymentCurrencyItemsSource;
            set
            {
                _PaymentCurrencyItemsSource = value;
                CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(PaymentCurrencyItemsSource));
            }
        }

        /// <summary>
        /// Selecting a currency resets the amount and recomputes the amount bounds, the amount and
        /// period messages, the currency symbol and the global decimal places, all from the product
        /// found through loanID.
        /// </summary>
        PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();
        public PopupDropDownModel PaymentCurrencyItemSelected
        {
            get => _PaymentCurrencyItemSelected;
            set
            {

                _PaymentCurrencyItemSelected = value;
                UpdatePaymentCurrencyList(value);
                // The amount is cleared because its allowed range changes with the currency.
                Amount.Value = string.Empty;

                // Uses loanID, which LoanItemSelected sets, so a loan type must be picked first.
                // Without a match, every value below falls back to an empty string or 0.
                Dictionary<string, string> SelectedProductList = LoanProductList.Where(x => x["1822"].Equals(loanID)).FirstOrDefault();

                // The USD and KHR minimums for the product feed the fallback period message used
                // when the picked currency has no minimum of its own.
                var USDMinAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals("USD") && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : String.Empty;
                var KHRMinAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals("KHR") && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : String.Empty;
                var FJDMinAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals("FJD") && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : String.Empty;
                // The chosen currency's own minimum, matched on its OptionText. Currency items
                // carry the same code as text and value, so matching on OptionValue, as MinAmount
                // does below, finds the same row.
                var otherCurMinAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals(value.OptionText) && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : String.Empty;

                // Key 1849 gives the minimum and key 1878 the maximum, both converted to decimal.
                MinBal = SelectedProductList != null ? AppUtility.TryCastToDecimal(LoanTypeCurrencyList.Where(x => x["1043"].Equals(value.OptionText) && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : 0m; ;
                MaxBal = SelectedProductList != null ? AppUtility.TryCastToDecimal(LoanTypeCurrencyList.Where(x => x["1043"].Equals(value.OptionText) && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1878"]).FirstOrDefault()) : 0m; ;
                // The amount message is formatted with the currency text and MaxBal, and it
                // replaces the one seeded in the constructor.
                Amount.ValidationMessage = string.Format(Shared.Resources.DraraRiaResx.loan_amount_validation, value.OptionText, MaxBal);
                if (!string.IsNullOrEmpty(value.OptionValue))
                {
                    MinAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals(value.OptionValue) && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1849"]).FirstOrDefault()) : String.Empty;
                    MaxAmount = SelectedProductList != null ? Convert.ToString(LoanTypeCurrencyList.Where(x => x["1043"].Equals(value.OptionValue) && x["1920"].Equals(SelectedProductList["1148"])).Select(x => x["1878"]).FirstOrDefault()) : String.Empty;
                }
                // Picks the currency-specific period message when the chosen currency has a
                // minimum. Otherwise the message falls back to the USD and KHR minimums.
                if (!string.IsNullOrEmpty(otherCurMinAmount))
                {
                    Period.ValidationMessage = string.Format(Shared.Resources.DraraRiaResx.label_loan_period_currency_validation_msg, otherCurMinAmount, value.OptionValue);
                }
                else
                {
                    Period.ValidationMessage = string.Format(Shared.Resources.DraraRiaResx.label_loan_period_validation_msg, USDMinAmount, KHRMinAmount);
                }
                if (value is not null && !string.IsNullOrEmpty(value.OptionValue))
                {
                    // The symbol is looked up in CurrencySymbolMap, and a code not in the map
                    // gives an empty symbol, which also hides the symbol label.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(value.OptionValue) ? CurrencySymbolMap[value.OptionValue] : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }
                // DecimalPlacesRequired is set on AppUtility, so it affects other users of
                // AppUtility as well. When the picked value is empty it is computed from the
                // previous SourceAccountCurrency.
                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(SourceAccountCurrency);
                PaymentCurrency.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value) ? true : false;

                OnPropertyChanged("PaymentCurrencyItemSelected");
            }
        }

        PopupDropDownModel _LoanTenorItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Copies the picked tenor's OptionValue into Period.Value, for example "3", without
        /// changing the visibility of the tenor items.
        /// </summary>
        public PopupDropDownModel LoanTenorItemSelected
        {
            get => _LoanTenorItemSelected;
            set
            {
                _LoanTenorItemSelected = value;
                Period.Value = value.OptionValue;
                OnPropertyChanged("LoanTenorItemSelected");
            }
        }

        /// <summary>
        /// Works like UpdateTitleList for the currency list. The reassignment recomputes
        /// CurrencyPopupHeight and notifies bindings.
        /// </summary>
        void UpdatePaymentCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null && PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _lis = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);

                foreach (var li in _lis)
                {
                    li.IsVisible = ci.OptionValue.Equals(li.OptionValue);
                }

                PaymentCurrencyItemsSource = _lis;
            }
        }

        private PropertyBase _Repayment = new PropertyBase();
        public PropertyBase Repayment
        {
            get
            {
                return _Repayment;
            }
            set
            {
                _Repayment = value;
                OnPropertyChanged("Repayment");
            }
        }

        /// <summary>
        /// The setter writes LoanTenurPopupHeight, the same height the tenor and duration-type
        /// lists write.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _repaymentItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> RepaymentItemsSource
        {
            get => _repaymentItemsSource;
            set
            {
                _repaymentItemsSource = value;
                LoanTenurPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(RepaymentItemsSource));
            }
        }

        PopupDropDownModel _RepaymentItemsSelected = new PopupDropDownModel();

        /// <summary>
        /// Marks the picked repayment item visible and then copies its OptionText into
        /// Repayment.Value. The change notification for this property fires before Repayment.Value
        /// is updated.
        /// </summary>
        public PopupDropDownModel RepaymentItemsSelected
        {
            get => _RepaymentItemsSelected;
            set
            {
                _RepaymentItemsSelected = value;
                UpdateRepaymentItemsCurrencyList(value);
                OnPropertyChanged("RepaymentItemsSelected");
                Repayment.Value = value.OptionText;
            }
        }
        /// <summary>
        /// Works like UpdateTitleList for the repayment list, reassigning a copy so the setter
        /// runs.
        /// </summary>
        void UpdateRepaymentItemsCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null && RepaymentItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _lis = new ObservableCollection<PopupDropDownModel>(RepaymentItemsSource);

                foreach (var li in _lis)
                {
                    li.IsVisible = ci.OptionValue.Equals(li.OptionValue);
                }

                RepaymentItemsSource = _lis;
            }
        }

        private PropertyBase _DurationType = new PropertyBase();
        public PropertyBase DurationType
        {
            get
            {
                return _DurationType;
            }
            set
            {
                _DurationType = value;
                OnPropertyChanged("DurationType");
            }
        }

        /// <summary>
        /// The setter also writes LoanTenurPopupHeight, so assigning this list changes the height
        /// the tenor popup uses.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _DurationTypeItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> DurationTypeItemsSource
        {
            get => _DurationTypeItemsSource;
            set
            {
                _DurationTypeItemsSource = value;
                LoanTenurPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(DurationTypeItemsSource));
            }
        }

        PopupDropDownModel _DurationTypeItemsSelected = new PopupDropDownModel();

        /// <summary>
        /// Changing the unit rechecks the duration already entered, so a value that was valid in
        /// months can become invalid in years. IsLoanDurationValid reads this property, which is
        /// why the backing field is assigned before the check.
        /// </summary>
        public PopupDropDownModel DurationTypeItemsSelected
        {
            get => _DurationTypeItemsSelected;
            set
            {
                _DurationTypeItemsSelected = value;
                if (value is not null)
                {
                    IsLoanDurationValid(LoanDuration.Value);
                }
                UpdateDurationTypeItemsCurrencyList(value);
                OnPropertyChanged("DurationTypeItemsSelected");
                DurationType.Value = value.OptionText;
            }
        }
        /// <summary>
        /// Works like UpdateTitleList for the duration-type list, reassigning a copy so the setter
        /// runs.
        /// </summary>
        void UpdateDurationTypeItemsCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null && DurationTypeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var _lis = new ObservableCollection<PopupDropDownModel>(DurationTypeItemsSource);

                foreach (var li in _lis)
                {
                    li.IsVisible = ci.OptionValue.Equals(li.OptionValue);
                }

                DurationTypeItemsSource = _lis;
            }
        }

        /// <summary>
        /// The backing field is public, so writing it directly bypasses the SupportDoc change
        /// notification; the same holds for _DocFileName below.
        /// </summary>
        public string _SupportDoc = string.Empty;
        public string SupportDoc
        {
            get => _SupportDoc;
            set
            {
                _SupportDoc = value;
                OnPropertyChanged(nameof(SupportDoc));
            }
        }

        private Microsoft.Maui.Controls.ImageSource _DocImage;
        public Microsoft.Maui.Controls.ImageSource DocImage
        {
            get => _DocImage;
            set
            {
                _DocImage = value;
                OnPropertyChanged(nameof(DocImage));
            }
        }

        public string _DocFileName = string.Empty;
        public string DocFileName
        {
            get => _DocFileName;
            set
            {
                _DocFileName = value;
                OnPropertyChanged(nameof(DocFileName));
            }
        }

        bool _IsDocumentUpload;
        public bool IsDocumentUpload
        {
            get
            {
                return this._IsDocumentUpload;
            }
            set
            {
                this._IsDocumentUpload = value; OnPropertyChanged(nameof(IsDocumentUpload));
            }
        }

        /// <summary>
        /// Starts at 120 until a binding or other code sets a new height.
        /// </summary>
        double _ListHeight = 120;
        public double ListHeight
        {
            get
            {
                return this._ListHeight;
            }
            set
            {
                this._ListHeight = value; OnPropertyChanged(nameof(ListHeight));
            }
        }
        /// <summary>
        /// Builds the same kind of upload placeholder tile as createCameraIcon, from the same style
        /// key and with the glyph shown and the remove button hidden.
        /// </summary>
        public ImageUploadModel CreateCameraIcon(string pH, int i, string iconValue, string hexValue)
        {

            ImageUploadModel IUM = new ImageUploadModel
            {
                iconUnicode = iconValue,
                boxColor = Microsoft.Maui.Graphics.Color.FromArgb(hexValue),
                boxStyle = Shared.AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Microsoft.Maui.Controls.Style,
                isGlyphVisible = true,
                isremoveBtnVisible = false,
                FrameID = i,
                docplaceHolder = pH
            };
            return IUM;
        }

        string _UploadDocumentInfoText;
        public string UploadDocumentInfoText
        {
            get => _UploadDocumentInfoText;
            set
            {
                _UploadDocumentInfoText = value;
                OnPropertyChanged(nameof(UploadDocumentInfoText));
            }
        }
    }
}
