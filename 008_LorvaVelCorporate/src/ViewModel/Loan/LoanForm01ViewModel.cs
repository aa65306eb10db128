/*
 * Backs a loan-application form page. It holds one PropertyBase per input (title, names, date of
 * birth, occupation, email and nationality), the item lists for the title and nationality pickers,
 * and the limits for birth dates. Taps on form entries arrive as a string key through
 * EntryTappedCommand and go to ProcessKeyTapped. That method looks up controls on ContentPage by
 * name, reveals and focuses the matching inner control, and then either opens a picker popup or
 * closes both through ResetPopups. Choosing a picker item goes through TitleItemSelected or
 * CountryFromItemSelected; these mark only that item visible, copy its text into the field and set
 * IsFieldLabelVisible.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

#nullable enable

namespace LorvaVel.Corporate.ViewModel.Loan
{
    public class LoanForm01ViewModel : ViewModelBase
    {
        public ICommand EntryTappedCommand { get; set; }
        /// <summary>
        /// Field initializers run before this body, so _txtEmail already exists when its validation
        /// message is set. The navigation colour properties are declared outside this class and are
        /// given hex strings here.
        /// </summary>
        public LoanForm01ViewModel()
        {
            // Command<string> hands its parameter to ProcessKeyTapped as k. The command does not
            // await the async handler, so a tap returns before any screenshot completes.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            HeaderText = BankFlexResx.label_laon_application;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#FFFFFF";
            NavigationCircleOutlineColor = "#FFD9D9D9";
            NavigationTextColor = "#FFFFFF";
           

            txtEmail.ValidationMessage = BankFlexResx.validation_incorrect_email;
        }

        private ObservableCollection<CountryModel> _countryList = new ObservableCollection<CountryModel>();
        public ObservableCollection<CountryModel> CountryList
        {
            get { return _countryList; }
            set { _countryList = value; OnPropertyChanged(nameof(CountryList)); }
        }

        /// <summary>
        /// The List-typed properties below notify only when a whole list is assigned. Adding or
        /// removing items afterwards does not reach bindings, unlike the ObservableCollection
        /// properties.
        /// </summary>
        private IList<BFDictionary<string, string>> _parsedResponse = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> parsedResponse
        {
            get { return _parsedResponse; }
            set { _parsedResponse = value; OnPropertyChanged(nameof(parsedResponse)); }
        }

        private List<BFDictionary<string, string>> _titleList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> TitleList
        {
            get { return _titleList; }
            set { _titleList = value; OnPropertyChanged(nameof(TitleList)); }
        }

        private List<BFDictionary<string, string>> _loanTypeList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> LoanTypeList
        {
            get { return _loanTypeList; }
            set { _loanTypeList = value; OnPropertyChanged(nameof(LoanTypeList)); }
        }

        private List<BFDictionary<string, string>> _loanTypeCurrencyList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> LoanTypeCurrencyList
        {
            get { return _loanTypeCurrencyList; }
            set { _loanTypeCurrencyList = value; OnPropertyChanged(nameof(LoanTypeCurrencyList)); }
        }

        /// <summary>
        /// Compares k case-sensitively with control names, for example "occupation" and "email" are
        /// lower case while "FamilyName" is not. A key must therefore be the exact name the control
        /// is registered under on the page. A null or empty k does nothing, not even closing
        /// popups. Any other unrecognised key only closes them.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // Both popups are fetched on every tap. On a page without them they are null, and the
            // dropdown branches then skip the popup but still reveal the entry.
            PopupDropDown? tp = ContentPage.FindByName<PopupDropDown>("TitlePopUp");
            PopupDropDown? np = ContentPage.FindByName<PopupDropDown>("NationalityPopUp");

            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlTitle")
                {
                    if (tp != null)
                    {
                        // The screen is captured before the popup becomes visible, so the image
                        // shows the form without the popup. The popup then gets BlurImage set and
                        // the image in ImgBAr.
                        var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        tp.BlurImage = true;
                        tp.ImgBAr = img;
                        tp.IsVisible = true;
                        // IsPopUpDropDownOpen is set only when the popup was found.
                        IsPopUpDropDownOpen = true;
                    }
                    var entryItemDD = ContentPage.FindByName<EntryItemDropdown>(k);
                    // The prefilled label is hidden. The inner CustomEntry named customDropdown is
                    // then shifted left and up by the negative margin and made visible.
                    entryItemDD.PrefilledLabelTextVisible = false;
                    var ctrlSSDD = entryItemDD.FindByName<CustomEntry>("customDropdown");
                    if (ctrlSSDD != null)
                    {
                        ctrlSSDD.Margin = new Thickness(-10, -7, 0, 0);
                        ctrlSSDD.IsVisible = true;
                        // Focus goes through MainThread so the call reaches the control on the UI
                        // thread, whichever thread this code resumes on after the await.
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSDD.Focus());
                    }
                }
                else if (k == "Nationality")
                {
                    if (np != null)
                    {
                        var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        np.BlurImage = true;
                        np.ImgBAr = img;
                        np.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    }
                    // Same steps as the title branch, using the nationality popup and the entry
                    // named Nationality.
                    var entryItemDD = ContentPage.FindByName<EntryItemDropdown>(k);
                    entryItemDD.PrefilledLabelTextVisible = false;
                    var ctrlSSDD = entryItemDD.FindByName<CustomEntry>("customDropdown");
                    if (ctrlSSDD != null)
                    {
                        ctrlSSDD.Margin = new Thickness(-10, -7, 0, 0);
                        ctrlSSDD.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSDD.Focus());
                    }
                }
                else if (k == "FamilyName")
                {
                    // A text entry shows its inner CustomEntry named customText with a smaller
                    // upward shift and focuses it. Any picker popup left open from an earlier tap
                    // is then closed.
                    var entryItemTT = ContentPage.FindByName<EntryItemText>(k);
                    var ctrlSSTT = entryItemTT.FindByName<CustomEntry>("customText");
                    if (ctrlSSTT != null)
                    {
                        ctrlSSTT.Margin = new Thickness(0, -10, 0, 0);
                        ctrlSSTT.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSTT.Focus());
                    }
                    ResetPopups();
                }
                else if (k == "MiddleName")
                {
                    // Identical to the FamilyName branch; only the control name differs.
                    var entryItemTT = ContentPage.FindByName<EntryItemText>(k);
                    var ctrlSSTT = entryItemTT.FindByName<CustomEntry>("customText");
                    if (ctrlSSTT != null)
                    {
                        ctrlSSTT.Margin = new Thickness(0, -10, 0, 0);
                        ctrlSSTT.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSTT.Focus());
                    }
                    ResetPopups();
                }
                else if (k == "GivenName")
                {
                    var entryItemTT = ContentPage.FindByName<EntryItemText>(k);
                    var ctrlSSTT = entryItemTT.FindByName<CustomEntry>("customText");
                    if (ctrlSSTT != null)
                    {
                        ctrlSSTT.Margin = new Thickness(0, -10, 0, 0);
                        ctrlSSTT.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSTT.Focus());
                    }
                    ResetPopups();
                }
                else if (k == "occupation")
                {
                    var entryItemTT = ContentPage.FindByName<EntryItemText>(k);
                    var ctrlSSTT = entryItemTT.FindByName<CustomEntry>("customText");
                    if (ctrlSSTT != null)
                    {
                        ctrlSSTT.Margin = new Thickness(0, -10, 0, 0);
                        ctrlSSTT.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSTT.Focus());
                    }
                    ResetPopups();
                }
                else if (k == "email")
                {
                    var entryItemTT = ContentPage.FindByName<EntryItemText>(k);
                    var ctrlSSTT = entryItemTT.FindByName<CustomEntry>("customText");
                    if (ctrlSSTT != null)
                    {
                        ctrlSSTT.Margin = new Thickness(0, -10, 0, 0);
                        ctrlSSTT.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => ctrlSSTT.Focus());
                    }
                    ResetPopups();
                }
                else if (k == "DOB")
                {
                    var entryItemDT = ContentPage.FindByName<EntryItemDate>(k);
                    var ctrlSSDT = entryItemDT.FindByName<CustomDatePicker>("customDate");
                    // The date is set before the null check on the picker, so a missing picker
                    // throws here. A date outside the allowed range starts at the earliest allowed date.
                    if (ctrlSSDT.Date < MinDOB || ctrlSSDT.Date > MaxDOB) ctrlSSDT.Date = MinDOB; 
                    if (ctrlSSDT != null)
                    {
                        ctrlSSDT.Margin = new Thickness(0, 5, 0, 0);
                        ctrlSSDT.IsVisible = true;
                        // The picker's own limits are set after the clamp above, and that clamp
                        // compares against MinDOB and MaxDOB directly. If both are still
                        // DateTime.MinValue, any real date exceeds MaxDOB and is replaced with
                        // DateTime.MinValue.
                        ctrlSSDT.MinimumDate = MinDOB;
                        ctrlSSDT.MaximumDate = MaxDOB;
                        // Focus and Unfocus run back to back in one main-thread call, so the
                        // picker does not keep focus after this handler.
                        MainThread.BeginInvokeOnMainThread(() => { ctrlSSDT.Focus(); ctrlSSDT.Unfocus(); });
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
        /// Clears IsPopUpDropDownOpen even when neither popup exists on the page. It hides only the
        /// popups that are found and leaves their captured images in place.
        /// </summary>
        public void ResetPopups()
        {
            var tp = ContentPage.FindByName<PopupDropDown>("TitlePopUp");
            var np = ContentPage.FindByName<PopupDropDown>("NationalityPopUp");

            IsPopUpDropDownOpen = false;
            if (tp != null) tp.IsVisible = false;
            if (np != null) np.IsVisible = false;
        }

        private bool _isAmount;
        public bool isAmount
        {
            get { return _isAmount; }
            set { _isAmount = value; OnPropertyChanged(nameof(isAmount)); }
        }

        private bool _isGuestMode;
        public bool isGuestMode
        {
            get { return _isGuestMode; }
            set { _isGuestMode = value; OnPropertyChanged(nameof(isGuestMode)); }
        }

        /// <summary>
        /// UpdateTransferFromList assigns a new collection here instead of editing this one in
        /// place. Bindings therefore learn of the change through this property's notification.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _countryFromItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> CountryItemsSource
        {
            get { return _countryFromItemsSource; }
            set { _countryFromItemsSource = value; OnPropertyChanged(nameof(CountryItemsSource)); }
        }

        /// <summary>
        /// Runs these steps in order: store the selection, mark only the matching items visible,
        /// copy OptionText into Nationality and OptionValue into Countrycode, recompute
        /// IsFieldLabelVisible from Nationality, then notify. A non-null value is expected.
        /// IsFieldLabelVisible is shared with TitleItemSelected, so the latest selection in either
        /// picker decides it.
        /// </summary>
        private PopupDropDownModel _CountryItemSelected = new PopupDropDownModel();
        public PopupDropDownModel CountryFromItemSelected
        {
            get { return _CountryItemSelected; }
            set
            {
                _CountryItemSelected = value;
                UpdateTransferFromList(value);
                Nationality.Value = value!.OptionText;
                Countrycode = value.OptionValue;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_Nationality!.Value);
                OnPropertyChanged(nameof(CountryFromItemSelected));
            }
        }
        private PropertyBase _Nationality = new PropertyBase();
        public PropertyBase Nationality
        {
            get { return _Nationality; }
            set { _Nationality = value; OnPropertyChanged(nameof(Nationality)); }
        }

        private string? _Countrycode;
        public string? Countrycode
        {
            get { return _Countrycode; }
            set { _Countrycode = value; OnPropertyChanged(nameof(Countrycode)); }
        }

        /// <summary>
        /// Does nothing unless the selection's OptionValue occurs in CountryItemsSource. Otherwise
        /// each item's IsVisible is set to whether its value equals the selection; with values A, B
        /// and C and B chosen, only B stays visible. The new collection holds the same item
        /// objects, so the flags change on them. Assigning it raises the notification that makes
        /// bindings reload the list.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && CountryItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var list = new ObservableCollection<PopupDropDownModel>(CountryItemsSource);
                foreach (var item in list)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                CountryItemsSource = list;
            }
        }

        /// <summary>
        /// The two dropdown branches set this to true when their popup is shown, and ResetPopups
        /// sets it to false.
        /// </summary>
        private bool _IsPopUpDropDownOpen;
        public bool IsPopUpDropDownOpen
        {
            get { return _IsPopUpDropDownOpen; }
            set { _IsPopUpDropDownOpen = value; OnPropertyChanged(nameof(IsPopUpDropDownOpen)); }
        }

        private bool _isPurposeOfTransfer;
        public bool isPurposeOfTransfer
        {
            get { return _isPurposeOfTransfer; }
            set { _isPurposeOfTransfer = value; OnPropertyChanged(nameof(isPurposeOfTransfer)); }
        }

        /// <summary>
        /// MinDOB and MaxDOB form the range used by the DOB branch of ProcessKeyTapped. Both start
        /// at DateTime.MinValue and are not assigned anywhere in this class.
        /// </summary>
        private DateTime _minDOB;
        public DateTime MinDOB
        {
            get { return _minDOB; }
            set { _minDOB = value; OnPropertyChanged(nameof(MinDOB)); }
        }

        private DateTime _maxDOB;
        public DateTime MaxDOB
        {
            get { return _maxDOB; }
            set { _maxDOB = value; OnPropertyChanged(nameof(MaxDOB)); }
        }

        // Title
        private PropertyBase _txttitle = new PropertyBase();
        /// <summary>
        /// Each form field is a PropertyBase whose Value holds its text. The pickers write into
        /// txtTitle and Nationality through the selection setters.
        /// </summary>
        public PropertyBase txtTitle
        {
            get { return _txttitle; }
            set { _txttitle = value; OnPropertyChanged(nameof(txtTitle)); }
        }

        private ObservableCollection<PopupDropDownModel> _titleItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> TitleItemsSource
        {
            get { return _titleItemsSource; }
            set { _titleItemsSource = value; OnPropertyChanged(nameof(TitleItemsSource)); }
        }

        private PopupDropDownModel _titleItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Follows the same order as CountryFromItemSelected, but keeps no code value. Only
        /// OptionText goes into txtTitle, and IsFieldLabelVisible is recomputed from it.
        /// </summary>
        public PopupDropDownModel TitleItemSelected
        {
            get { return _titleItemSelected; }
            set
            {
                _titleItemSelected = value;
                UpdateTitleList(value);
                txtTitle.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_txttitle.Value);
                OnPropertyChanged(nameof(TitleItemSelected));
            }
        }

        /// <summary>
        /// Applies the same visibility rule as UpdateTransferFromList to the title list.
        /// </summary>
        private void UpdateTitleList(PopupDropDownModel ci)
        {
            if (ci != null && TitleItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var list = new ObservableCollection<PopupDropDownModel>(TitleItemsSource);
                foreach (var item in list)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                TitleItemsSource = list;
            }
        }

        // Family name
        private PropertyBase _txtFamilyName = new PropertyBase();
        public PropertyBase txtFamilyName
        {
            get { return _txtFamilyName; }
            set { _txtFamilyName = value; OnPropertyChanged(nameof(txtFamilyName)); }
        }

        // Middle name
        private PropertyBase _txtMiddleName = new PropertyBase();
        public PropertyBase txtMiddleName
        {
            get { return _txtMiddleName; }
            set { _txtMiddleName = value; OnPropertyChanged(nameof(txtMiddleName)); }
        }

        // Given name
        private PropertyBase _txtGivenName = new PropertyBase();
        public PropertyBase txtGivenName
        {
            get { return _txtGivenName; }
            set { _txtGivenName = value; OnPropertyChanged(nameof(txtGivenName)); }
        }

        //DOB
        private PropertyBase _txtDOB = new PropertyBase();
        public PropertyBase txtDOB
        {
            get { return _txtDOB; }
            set { _txtDOB = value; OnPropertyChanged(nameof(txtDOB)); }
        }

        //DOB
        private DateTime _txtMinDOB;
        /// <summary>
        /// txtMinDOB and txtMaxDOB are separate from MinDOB and MaxDOB, and ProcessKeyTapped reads
        /// only the latter pair.
        /// </summary>
        public DateTime txtMinDOB
        {
            get { return _txtMinDOB; }
            set { _txtMinDOB = value; OnPropertyChanged(nameof(txtMinDOB)); }
        }

        //DOB
        private DateTime _txtMaxDOB;
        public DateTime txtMaxDOB
        {
            get { return _txtMaxDOB; }
            set { _txtMaxDOB = value; OnPropertyChanged(nameof(txtMaxDOB)); }
        }

        // Occupation 
        private PropertyBase _txtOccupation = new PropertyBase();
        public PropertyBase txtOccupation
        {
            get { return _txtOccupation; }
            set { _txtOccupation = value; OnPropertyChanged(nameof(txtOccupation)); }
        }

        // Email
        private PropertyBase _txtEmail = new PropertyBase();
        /// <summary>
        /// The constructor sets this object's ValidationMessage. Assigning a new object later drops
        /// that message unless the new one carries its own.
        /// </summary>
        public PropertyBase txtEmail
        {
            get { return _txtEmail; }
            set { _txtEmail = value; OnPropertyChanged(nameof(txtEmail)); }
        }

        /// <summary>
        /// The popup heights are plain bindable ints, and nothing in this class computes them.
        /// </summary>
        private int _TitlePopUpHeight;
        public int TitlePopUpHeight
        {
            get { return _TitlePopUpHeight; }
            set { _TitlePopUpHeight = value; OnPropertyChanged(nameof(TitlePopUpHeight)); }
        }

        // NationalityPopUpHeight
        private int _NationalityPopUpHeight;
        public int NationalityPopUpHeight
        {
            get { return _NationalityPopUpHeight; }
            set { _NationalityPopUpHeight = value; OnPropertyChanged(nameof(NationalityPopUpHeight)); }
        }

    }
}
