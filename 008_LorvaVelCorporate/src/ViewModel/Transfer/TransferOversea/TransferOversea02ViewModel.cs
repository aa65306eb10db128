/*
 * Backs the second page of an overseas transfer form: beneficiary, bank, purpose, note and promo
 * code fields are held as PropertyBase objects for binding, alongside flags and strings for rate,
 * fee and limit display. EntryTappedCommand receives the name of a tapped control and looks it up
 * on ContentPage. It then reveals and focuses that control's inner entry, and opens or closes the
 * country and purpose popups. Selecting a country or purpose item copies its text into the
 * matching field, marks only that item visible in its list, and sets the shared
 * IsFieldLabelVisible flag. ContentPage must be assigned before the command fires or ResetPopups
 * is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;
using LorvaVel.Shared;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    /// <summary>
    /// Most properties store their value and then raise OnPropertyChanged with their own name as a
    /// string, so renaming a property means updating that string too. Country, Page01Properties and
    /// _isdocumentrequired raise no notification.
    /// </summary>
    public class TransferOversea02ViewModel : ViewModelBase
    {

        private bool _isPurposeOfTransfer;
        private bool _isPromoCode;

        /// <summary>
        /// Both flags start false; this class only stores them and raises change notification.
        /// </summary>
        private bool _isFromTemplate = false;
        private bool _isFromTransfer = false;
        private string _displayRateConversion;
        private bool _isCrossCurr = false;


        private bool _isDailyLimitApplicable = false;
        private string _serviceLimit;

        private string country;

        private string _labelOne;
        private string _labelOnePlaceHolder;
        private string _labelOneErrorMsg;
        private bool _labelIsOneMandatory;
        private string _labelOneMAxLen;
        private string _labelOneDataType;
        private string _transferFee;
        private bool _transferFeeVisible;
        /// <summary>
        /// Height for the purpose popup, recomputed whenever PurposeItemsSource is replaced.
        /// </summary>
        private double _PurposePopupHeight;

        public ICommand EntryTappedCommand { get; private set; }
        public ContentPage ContentPage { get; set; }
        /// <summary>
        /// The country list and its selection start as an empty collection and a blank model, so
        /// bindings see non-null objects until a setter assigns something else.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _countryItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _CountryItemSelected = new PopupDropDownModel();

        /// <summary>
        /// Every field object is created up front. The constructor can then set ValidationMessage
        /// on several of them, and the page can bind to their Value before any data is loaded.
        /// </summary>
        private PropertyBase _BenficiaryAcctNameEntry = new PropertyBase();
        private PropertyBase _BenefAddressEntry = new PropertyBase();
        private PropertyBase _BeneficiaryBankCountry = new PropertyBase();

        private PropertyBase _BeneficiaryBankName = new PropertyBase();
        private PropertyBase _BeneficiaryBankAddress = new PropertyBase();
        private PropertyBase _BeneficiaryAccNumb = new PropertyBase();
        private PropertyBase _IBAN = new PropertyBase();
        
        private PropertyBase _BeneficiaryBankSwift = new PropertyBase();
        private PropertyBase _BeneficiaryBankBSB = new PropertyBase();
        private PropertyBase _purposeForTransfer = new PropertyBase();
		private PropertyBase _Notes = new PropertyBase();
        private PropertyBase _promoCode = new PropertyBase();
		private PropertyBase _beneficiaryAccountNumber = new PropertyBase();
		/// <summary>
		/// A public field rather than a property, so changes to it raise no notification.
		/// </summary>
		public IList<String> purposeList = new List<String>();
		private PropertyBase _relWithReceiver = new PropertyBase();



		private ObservableCollection<PopupDropDownModel> _PurposeItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _PurposeItemSelected = new PopupDropDownModel();

        public TransferOversea02ViewModel()
        {
            // The command parameter is the name a control is registered under on ContentPage;
            // ProcessKeyTapped compares it against a fixed set of such names.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            this.HeaderText = BankFlexResx.label_NewInternationalTransfer; 
            this.NavigationBackgroundColor = "#0a3b7d";
            this.NavigationTextColor = "#ffffff";
            // overseas_input_validation_error is a format string whose placeholder receives the
            // allowed special symbols; the resulting text is shared by the BSB, bank address and
            // bank name fields.
            string specialCharMsg = string.Format(BankFlexResx.overseas_input_validation_error, AppUtility.AllowedSpecialSymbols);
            this.BeneficiaryBankBSB.ValidationMessage = this.BeneficiaryBankAddress.ValidationMessage = this.BeneficiaryBankName.ValidationMessage = specialCharMsg;
            // The account number field gets the same message filled with letters and digits only,
            // so its text lists no special symbols.
            this.BaneficiaryAccountNumber.ValidationMessage = string.Format(BankFlexResx.overseas_input_validation_error, "a-z A-Z 0-9");
            this.IsFavouriteIconVisible = true;

        }
        /// <summary>
        /// Both popups are looked up before the key is checked, and each named branch finds its
        /// container by the key itself, so the key must match a name on ContentPage. A null or
        /// empty key returns without touching any popup.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            var cp = ContentPage.FindByName<PopupDropDown>("CountryPopUp");
            var pp = ContentPage.FindByName<PopupDropDown>("PurposePopup");

            if (string.IsNullOrEmpty(k))
                return;

            // Country dropdown: reveals and focuses the inner entry, then shows the country popup
            // over a blurred capture of the current screen. This branch does not call ResetPopups,
            // so the purpose popup is left as it was.
            if (k == "ddlBenBankCountry")
            {
                var cn = ContentPage.FindByName<EntryItemDropdown>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customDropdown");
                var sl = cn.FindByName<StackLayout>("SLCustomEntry");
                if (bx != null)
                {
                    bx.IsVisible = true;
                    // Focus is queued through MainThread so it runs on the UI thread.
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();
                    }
                   );

                }
                if (cp != null)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // The capture is assigned to ImgBAr before the popup is made visible and
                        // BlurImage is turned on, so the popup appears with its background already
                        // in place.
                        var capture = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        cp.ImgBAr = capture;
                        cp.IsVisible = true;
                        cp.BlurImage = true;
                        IsPopUpDropDownOpen = true;

                    }
                  );

                }
                // Set right away as well as inside the queued code, so the flag is already true
                // before the screen capture finishes.
                IsPopUpDropDownOpen = true;
            }
            else if (k == "txtBenficiaryAcctName")
            {
                // Text fields share one pattern: find the EntryItemText by key, pull its inner
                // "customText" entry up with a -10 top margin, make it visible, queue focus on the
                // main thread, then close both popups through ResetPopups.
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                // Moving to a text field closes any dropdown popup left open.
                ResetPopups();
            }
            else if (k == "txtBenefAddress")
            {
                // Same steps as the account name branch, for the beneficiary address.
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtBenefBankName")
            {
                // Same text-field steps, for the bank name.
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtBenefBankAddress")
            {
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "ddlPurpose")
            {
                // Purpose dropdown: the same reveal and focus as the country branch, then
                // PurposePopup is shown over a blurred screen capture.
                var cn = ContentPage.FindByName<EntryItemDropdown>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customDropdown");
                var sl = cn.FindByName<StackLayout>("SLCustomEntry");
                if (bx != null)
                {
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();
                    }
                   );

                }
                if (pp != null)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var capture = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        pp.ImgBAr = capture;
                        pp.IsVisible = true;
                        pp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    }
                  );

                }
                // Unlike the country branch, this one also calls ResetPopups. When it runs it
                // hides both popups and clears IsPopUpDropDownOpen. The queued code above sets the
                // purpose popup visible and the flag true once its capture completes.
                ResetPopups();
            }
            else if (k == "txtBenefAccountNumber")
            {
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtIBAN")
            {
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtBeneficiaryBankSwift")
            {
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtBeneficiaryAccountNumber")
            {
                // txtBeneficiaryAccountNumber is a separate key from txtBenefAccountNumber; both
                // follow the same text-field steps.
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtBeneficiaryBankBSB")
            {
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "txtNote")
            {
                // The note field is an EntryItemEditor whose inner "customText" control is a
                // CustomEditor rather than a CustomEntry; otherwise the steps match the text
                // fields.
                var cn = ContentPage.FindByName<EntryItemEditor>(k);
                var bx = cn.FindByName<CustomControl.CustomEditor>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
                ResetPopups();
            }
            else if (k == "PromoCode")
            {
                // The promo code branch focuses its entry but, unlike the other text fields,
                // leaves any open popup as it is.
                var cn = ContentPage.FindByName<EntryItemText>(k);
                var bx = cn.FindByName<CustomControl.CustomEntry>("customText");
                if (bx != null)
                {
                    bx.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                    bx.IsVisible = true;
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        bx.Focus();

                    }
                   );

                }
            }
            else
            {
                // Any other non-empty key only closes both popups.
                ResetPopups();
            }
        }   

        /// <summary>
        /// Hides whichever of the two popups exist on ContentPage and clears IsPopUpDropDownOpen; a
        /// popup that is not found is skipped.
        /// </summary>
        public void ResetPopups()
        {
            var cp = ContentPage.FindByName<PopupDropDown>("CountryPopUp");
            var pp = ContentPage.FindByName<PopupDropDown>("PurposePopup");
            IsPopUpDropDownOpen = false;

            if (cp != null)
            {
                cp.IsVisible = false;
            }
            if (pp != null)
            {
                pp.IsVisible = false;
            }

        }


        public ObservableCollection<PopupDropDownModel> CountryItemsSource
        {
            get { return _countryItemsSource; }
            set { _countryItemsSource = value; OnPropertyChanged("CountryItemsSource"); }
        }

        /// <summary>
        /// Order matters: the list is updated first, then the country text is copied into
        /// BeneficiaryBankCountry, then IsFieldLabelVisible is set from that text. A null selection
        /// leaves the list and the text unchanged, and the flag is recomputed from whatever country
        /// text is already there.
        /// </summary>
        public PopupDropDownModel CountryFromItemSelected
        {
            get { return _CountryItemSelected; }
            set
            {
                _CountryItemSelected = value;
                UpdateTransferFromList(value);
                if (value != null)
                {
                    BeneficiaryBankCountry.Value = value.OptionText;
                }
                // IsFieldLabelVisible is also set by PurposeItemSelected, so it reflects whichever
                // of the two selections was made last.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_BeneficiaryBankCountry.Value);

                OnPropertyChanged("CountryFromItemSelected");
            }
        }

        /// <summary>
        /// Runs only when the selected item's OptionValue appears in the list. The copy holds the
        /// same item objects, so each IsVisible is set in place, and assigning the copy back raises
        /// CountryItemsSource change. Example: for values A, B, C with B selected, IsVisible
        /// becomes false, true, false.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if ((ci != null) && CountryItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> TempItemsSource =
                    new ObservableCollection<PopupDropDownModel>(CountryItemsSource);
                foreach (var item in TempItemsSource)
                {
                    { item.IsVisible = ci.OptionValue.Equals(item.OptionValue); }
                }

                CountryItemsSource = TempItemsSource;
            }
        }

        public PropertyBase BenficiaryAcctNameEntry
        {
            get { return _BenficiaryAcctNameEntry; }
            set
            {
                _BenficiaryAcctNameEntry = value;
                OnPropertyChanged("BenficiaryAcctNameEntry");
            }
        }

        public PropertyBase BenefAddressEntry
        {
            get { return _BenefAddressEntry; }
            set
            {
                _BenefAddressEntry = value;
                OnPropertyChanged("BenefAddressEntry");
            }
        }

        /// <summary>
        /// Its Value is written by CountryFromItemSelected from the chosen option's text.
        /// </summary>
        public PropertyBase BeneficiaryBankCountry
        {
            get { return _BeneficiaryBankCountry; }
            set
            {
                _BeneficiaryBankCountry = value;
                OnPropertyChanged("BeneficiaryBankCountry");
            }
        }

        public PropertyBase BeneficiaryBankName
        {
            get { return _BeneficiaryBankName; }
            set
            {
                _BeneficiaryBankName = value;
                OnPropertyChanged("BeneficiaryBankName");
            }
        }

        public PropertyBase BeneficiaryBankAddress
        {
            get { return _BeneficiaryBankAddress; }
            set { _BeneficiaryBankAddress = value; OnPropertyChanged("BeneficiaryBankAddress"); }
        }

        /// <summary>
        /// BeneficiaryAccNumb and BaneficiaryAccountNumber are separate objects; only the latter
        /// gets the letters-and-digits message in the constructor.
        /// </summary>
        public PropertyBase BeneficiaryAccNumb
        {
            get { return _BeneficiaryAccNumb; }
            set { _BeneficiaryAccNumb = value; OnPropertyChanged("BeneficiaryAccNumb"); }
        }

        public PropertyBase IBAN
        {
            get { return _IBAN; }
            set { _IBAN = value; OnPropertyChanged("IBAN"); }
        }

        public PropertyBase BeneficiaryBankSwift
        {
            get { return _BeneficiaryBankSwift; }
            set
            {
                _BeneficiaryBankSwift = value;
                OnPropertyChanged("BeneficiaryBankSwift");
            }
        }

        public PropertyBase BeneficiaryBankBSB
        {
            get { return _BeneficiaryBankBSB; }
            set
            {
                _BeneficiaryBankBSB = value;
                OnPropertyChanged("BeneficiaryBankBSB");
            }
        }

        public bool isPurposeOfTransfer
        {
            get { return _isPurposeOfTransfer; }
            set
            {
                _isPurposeOfTransfer = value;
                OnPropertyChanged("isPurposeOfTransfer");
            }
        }

        public PropertyBase PurposeForTransfer
        {
            get { return _purposeForTransfer; }
            set { _purposeForTransfer = value; OnPropertyChanged("PurposeForTransfer"); }
        }

        public PropertyBase Notes
        {
            get { return _Notes; }
            set { _Notes = value; OnPropertyChanged("Notes"); }
        }
        
       

        public bool IsPromoCode
        {
            get { return _isPromoCode; }
            set
            {
                _isPromoCode = value;
                OnPropertyChanged("IsPromoCode");
            }
        }

        public PropertyBase PromoCode
        {
            get { return _promoCode; }
            set { _promoCode = value; OnPropertyChanged("PromoCode"); }
        }

		/// <summary>
		/// Plain auto-properties with no change notification, so bindings are not refreshed when
		/// they are replaced.
		/// </summary>
		public BFDictionary<String, String> Page01Properties { get; set; }

		public bool _isdocumentrequired { get; set; }

        public bool IsFromTemplate
        {
            get { return _isFromTemplate; }
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged("IsFromTemplate");
            }
        }

        public bool IsFromTransfer
        {
            get { return _isFromTransfer; }
            set
            {
                _isFromTransfer = value;
                OnPropertyChanged("IsFromTransfer");
            }
        }

        /// <summary>
        /// DisplayRateConversion and isCrossCurr are only stored and notified here; nothing in this
        /// class computes them.
        /// </summary>
        public string DisplayRateConversion
        {
            get { return _displayRateConversion; }
            set
            {
                _displayRateConversion = value;
                OnPropertyChanged("DisplayRateConversion");
            }
        }

        public bool isCrossCurr
        {
            get { return _isCrossCurr; }
            set { _isCrossCurr = value; OnPropertyChanged("isCrossCurr"); }
        }


   
        public bool IsDailyLimitApplicable
        {
            get { return _isDailyLimitApplicable; }
            set
            {
                _isDailyLimitApplicable = value;
                OnPropertyChanged("IsDailyLimitApplicable");
            }
        }

        /// <summary>
        /// The limit is held as text, beside the IsDailyLimitApplicable flag.
        /// </summary>
        public String ServiceLimit
        {
            get { return _serviceLimit; }
            set
            {
                _serviceLimit = value;
                OnPropertyChanged("ServiceLimit");
            }
        }


        /// <summary>
        /// Unlike the other properties, this setter raises no change notification, so bindings to
        /// Country are not refreshed when it is set.
        /// </summary>
        public string Country
        {
            get { return country; }
            set
            {
                this.country = value;
            }
        }


        /// <summary>
        /// LabelOne and the five properties after it hold one field's label, placeholder, error
        /// text, mandatory flag, maximum length and data type; the length and type are held as
        /// strings.
        /// </summary>
        public String LabelOne
        {
            get { return _labelOne; }
            set { _labelOne = value; OnPropertyChanged("LabelOne"); }
        }

        public String LabelOnePlaceholder
        {
            get { return _labelOnePlaceHolder; }
            set { _labelOnePlaceHolder = value; OnPropertyChanged("LabelOnePlaceholder"); }
        }

        public String LabelOneErrorMsg
        {
            get { return _labelOneErrorMsg; }
            set { _labelOneErrorMsg = value; OnPropertyChanged("LabelOneErrorMsg"); }
        }

        public bool LabelIsOneMandatory
        {
            get { return _labelIsOneMandatory; }
            set { _labelIsOneMandatory = value; OnPropertyChanged("LabelIsOneMandatory"); }
        }

        public String LabelOneMAxLen
        {
            get { return _labelOneMAxLen; }
            set { _labelOneMAxLen = value; OnPropertyChanged("LabelOneMAxLen"); }
        }

        public String LabelOneDataType
        {
            get { return _labelOneDataType; }
            set { _labelOneDataType = value; OnPropertyChanged("LabelOneDataType"); }
        }

        /// <summary>
        /// The fee is held as text, with visibility controlled by the separate TransferFeeVisible
        /// flag.
        /// </summary>
        public string TransferFee
        {
            get { return _transferFee; }
            set { _transferFee = value; OnPropertyChanged("TransferFee"); }
        }
        public bool TransferFeeVisible
        {
            get { return _transferFeeVisible; }
            set { _transferFeeVisible = value; OnPropertyChanged("TransferFeeVisible"); }
        }

		/// <summary>
		/// Gets its letters-and-digits validation message in the constructor.
		/// </summary>
		public PropertyBase BaneficiaryAccountNumber
		{
			get { return _beneficiaryAccountNumber; }
			set { _beneficiaryAccountNumber = value; OnPropertyChanged("BaneficiaryAccountNumber"); }
		}

		public PropertyBase RelWithReceiver
		{
			get { return this._relWithReceiver; }
			set { this._relWithReceiver = value; OnPropertyChanged("RelWithReceiver");}
		}

		/// <summary>
		/// Set by the PurposeItemsSource setter, which raises this notification before the list's
		/// own.
		/// </summary>
		public double PurposePopupHeight
		{
            get { return _PurposePopupHeight; }
			set
			{
				_PurposePopupHeight = value; OnPropertyChanged("PurposePopupHeight");
			}
		}
		/// <summary>
		/// Each replacement of the list, including the one made by UpdatePurposeList, recomputes
		/// PurposePopupHeight from the new items through AppUtility.GetDropDownHeight with the
		/// "POPUP_DROPDOWN" key.
		/// </summary>
		public ObservableCollection<PopupDropDownModel> PurposeItemsSource
        {
            get { return _PurposeItemsSource; }
            set
            {
                _PurposeItemsSource = value;
                PurposePopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("PurposeItemsSource");
            }
        }

        /// <summary>
        /// Same order as CountryFromItemSelected: the list's IsVisible marks are updated, then the
        /// option text goes into PurposeForTransfer, then IsFieldLabelVisible follows that text. A
        /// null selection leaves the list and the text unchanged.
        /// </summary>
        public PopupDropDownModel PurposeItemSelected
        {
            get { return _PurposeItemSelected; }
            set {
                _PurposeItemSelected = value;
                UpdatePurposeList(value);

                if (value != null)
                {
				    PurposeForTransfer.Value = value.OptionText;
				}


                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_purposeForTransfer.Value);

                OnPropertyChanged("PurposeItemSelected"); 
            }
        }

        /// <summary>
        /// Matches by OptionValue like UpdateTransferFromList. Because the copy is assigned through
        /// PurposeItemsSource, the popup height is recomputed even though the item count is
        /// unchanged.
        /// </summary>
        private void UpdatePurposeList(PopupDropDownModel ci)
        {
            if ((ci != null) && PurposeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> TempItemsSource =
                    new ObservableCollection<PopupDropDownModel>(PurposeItemsSource);
                foreach (var item in TempItemsSource)
                {
                    { item.IsVisible = ci.OptionValue.Equals(item.OptionValue); }
                }

                PurposeItemsSource = TempItemsSource;
            }
        }

    }
}
