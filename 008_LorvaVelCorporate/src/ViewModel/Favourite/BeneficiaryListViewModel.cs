/*
 * Backs a beneficiary list screen with bindable collections and a beneficiary-type drop-down.
 * Construction wires EntryTappedCommand to ProcessKeyTapped and fills four type options, starting
 * on "ALL". Tapping the "ddlBeneficiaryType" entry focuses its inner entry and, on the main
 * thread, shows the popup over a captured screen image, setting IsPopUpDropDownOpen; tapping any
 * other non-empty key closes it through ResetPopups. Assigning BeneficiaryTypeItemSelected copies
 * the chosen text into BeneficiaryType, sets IsTypeSelected and leaves only the matching option
 * marked visible. BeneficiaryListModel is a plain record of one beneficiary's details.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using Microsoft.Maui.Controls.Xaml;


using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;

using LorvaVel.Shared.Resources;
using LorvaVel.Shared;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Models;

using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.ViewModel.Favourite
{
    /// <summary>
    /// Each bindable property raises OnPropertyChanged with its own name only when the property is
    /// reassigned, so bindings to the property itself learn of a change only when a new value or
    /// collection is assigned.
    /// </summary>
    public class BeneficiaryListViewModel : ViewModelBase
    {
        public BeneficiaryListViewModel()
        {
            // The string parameter is treated as a control name: ProcessKeyTapped compares it with
            // "ddlBeneficiaryType" and passes it to FindByName.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            HeaderText = DraraRiaResx.label_beneficiary_home;
            PopulateBeneType();
        }

        /// <summary>
        /// The option values are "ALL", "B", "O" and "OVERSEAS"; UpdateBeneficiaryTypeList matches
        /// a selection by these values, not by the display texts.
        /// </summary>
        void PopulateBeneType()
        {

            ObservableCollection<PopupDropDownModel> BeneficiaryTypeItems = new ObservableCollection<PopupDropDownModel>();
            BeneficiaryTypeItems.Add(new PopupDropDownModel(DraraRiaResx.label_all, "ALL"));
            BeneficiaryTypeItems.Add(new PopupDropDownModel(AppUtility.GetResouceValueForChannel("label_to_dalnevan_acct"), "B"));
            BeneficiaryTypeItems.Add(new PopupDropDownModel(DraraRiaResx.label_transfer_to_local_bank, "O"));
            BeneficiaryTypeItems.Add(new PopupDropDownModel(DraraRiaResx.label_to_overseas_bank_transfer, "OVERSEAS"));

            BeneficiaryTypeItemsSource = BeneficiaryTypeItems;
            // Both fields of the existing selected item are written directly rather than through
            // the BeneficiaryTypeItemSelected setter, so BeneficiaryType.Value, IsTypeSelected and
            // the options' IsVisible flags are not updated and no change notification is raised
            // here.
            BeneficiaryTypeItemSelected.OptionText = BeneficiaryTypeItemSelected.OptionValue = "ALL";

        }

        ContentPage page;
        private string _searchValue;

        #region properties


        /// <summary>
        /// The list and its temporary counterpart start as empty collections, not null.
        /// </summary>
        private ObservableCollection<BeneficiaryListModel> _BeneficiaryListDataSource =
            new ObservableCollection<BeneficiaryListModel>();
        private ObservableCollection< BeneficiaryListModel> _BeneficiaryListTempDataSource = new ObservableCollection<BeneficiaryListModel>();
        private IList<BFDictionary<string, string>> _CommertialExchangeRates = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }
        public ICommand EntryTappedCommand { get; private set; }

        /// <summary>
        /// Null or empty keys do nothing; "ddlBeneficiaryType" opens the type popup and any other
        /// key closes it.
        /// </summary>
        async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var bt = ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
                var s = ContentPage.FindByName<ScrollView>("ScrollBeneficiary");

                if (k == "ddlBeneficiaryType")
                {
                    var entryItem = ContentPage.FindByName<EntryItemDropdown>(k);
                    // The inner entry named "customDropdown" is made visible at once, but its
                    // focus call is queued to the main thread and runs after this method moves on.
                    var ce = entryItem.FindByName<CustomEntry>("customDropdown");
                    var sl = entryItem.FindByName<StackLayout>("SLCustomEntry");
                    if (ce is not null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    if (bt is not null)
                    {
                        // The screen capture is awaited inside the main-thread callback, so the
                        // popup's background image, visibility, blur and IsPopUpDropDownOpen are
                        // all set only after the capture completes; without AppImpl the image is
                        // null and the popup still opens.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var b = AppUtility.AppImpl is not null
                                  ? await AppUtility.AppImpl.CaptureScreenAsync(true)
                                  : null;
                            bt.ImgBAr = b;
                            bt.IsVisible = true;
                            bt.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else
                {
                    ResetPopups();
                }

                // The flag is read as it stands when execution reaches this line; the callback
                // that sets it to true is queued with BeginInvokeOnMainThread and may not have run
                // yet. In the ResetPopups branch the flag has just been cleared, so the keyboard
                // is left alone.
                if (IsPopUpDropDownOpen)
                {
                    AppUtility.AppImpl.HideKeyboard();
                }
            }
        }

        /// <summary>
        /// IsPopUpDropDownOpen is cleared even when the popup control cannot be found; only the
        /// popup's visibility is changed, not its blur image or the inner entry shown by
        /// ProcessKeyTapped.
        /// </summary>
        public void ResetPopups()
        {
            var bt = ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
            IsPopUpDropDownOpen = false;


            if (bt is not null)
            {
                bt.IsVisible = false;
            }
        }

        public ObservableCollection<BeneficiaryListModel> BeneficiaryListDataSource
        {
            get => _BeneficiaryListDataSource; set
            {
                _BeneficiaryListDataSource = value;
                OnPropertyChanged("BeneficiaryListDataSource");
            }
        }
        public ObservableCollection<BeneficiaryListModel> BeneficiaryListTempDataSource
        {
            get => _BeneficiaryListTempDataSource; set
            {
                _BeneficiaryListTempDataSource = value;
                OnPropertyChanged("BeneficiaryListTempDataSource");
            }
        }
        public IList<BFDictionary<string, string>> CommertialExchangeRates
        {
            get => _CommertialExchangeRates; set
            {
                _CommertialExchangeRates = value;
                OnPropertyChanged("CommertialExchangeRates");
            }
        }

        /// <summary>
        /// On "Android" both navigation colours take the value, on "iOS" only
        /// NavigationBackgroundColor does, and for any other platform string nothing changes; with
        /// no argument the colour is an empty string.
        /// </summary>
        public void SetColorForStatusBarOnBlur(string color = "")
        {
            if (AppUtility.CurrentDevicePlatform == "Android")
            {
                NavigationBackgroundColor = color;
                NavigationCircleBackgroundColor = color;
            }
            else if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                NavigationBackgroundColor = color;
            }
        }

        private Dictionary<string, string> _PaymentMap = new Dictionary<string, string>();

        public string searchValue
        {
            get => _searchValue;
            set
            {
                _searchValue = value;
                OnPropertyChanged("searchValue");
            }
        }


        public Dictionary<string, string> PaymentMap { get => _PaymentMap; set { _PaymentMap = value; OnPropertyChanged("PaymentMap"); } }

        private BeneficiaryListModel _SelectedBeneficiary;
        public BeneficiaryListModel SelectedBeneficiary
        {
            get
            {
                return _SelectedBeneficiary;
            }
            set
            {
                _SelectedBeneficiary = value;
                OnPropertyChanged("SelectedBeneficiary");
            }
        }

        private String _TappedMenu;
        public String TappedMenu { get => _TappedMenu; set { _TappedMenu = value; OnPropertyChanged("TappedMenu"); } }

        #endregion

        ObservableCollection<PopupDropDownModel> _BeneficiaryTypeItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> BeneficiaryTypeItemsSource
        {
            get => _BeneficiaryTypeItemsSource;
            set
            {
                _BeneficiaryTypeItemsSource = value;
                OnPropertyChanged("BeneficiaryTypeItemsSource");
            }
        }

        private PropertyBase _BeneficiaryType = new PropertyBase();
        public PropertyBase BeneficiaryType
        {
            get => _BeneficiaryType;
            set
            {
                _BeneficiaryType = value;
                OnPropertyChanged("BeneficiaryType");
            }
        }

        private bool _IsTypeSelected;
        public bool IsTypeSelected { get => _IsTypeSelected; set { _IsTypeSelected = value; OnPropertyChanged("IsTypeSelected"); } }

        private bool _IsOverseasTypeSelected;
        public bool IsOverseasTypeSelected { get => _IsOverseasTypeSelected; set { _IsOverseasTypeSelected = value; OnPropertyChanged("IsOverseasTypeSelected"); } }

        private bool _IsLocalTypeSelected;
        public bool IsLocalTypeSelected { get => _IsLocalTypeSelected; set { _IsLocalTypeSelected = value; OnPropertyChanged("IsLocalTypeSelected"); } }


        private bool _IsLocalBankType;
        public bool IsLocalBankType { get => _IsLocalBankType; set { _IsLocalBankType = value; OnPropertyChanged("IsLocalBankType"); } }


        /// <summary>
        /// Starts as an empty model; PopulateBeneType then writes "ALL" into both of its fields.
        /// </summary>
        PopupDropDownModel _BeneficiaryTypeItemSelected = new PopupDropDownModel();
        public PopupDropDownModel BeneficiaryTypeItemSelected
        {
            get => _BeneficiaryTypeItemSelected;
            set
            {
                // value must not be null: it is dereferenced here and below before
                // UpdateBeneficiaryTypeList's own null check is reached.
                _BeneficiaryTypeItemSelected = value;
                BeneficiaryType.Value = value.OptionText;
                // True for any option with a non-empty value, "ALL" included.
                IsTypeSelected = !string.IsNullOrEmpty(value.OptionValue);
                UpdateBeneficiaryTypeList(value);

                // This notification fires after the options list has been rebuilt, so bindings
                // reading the selection also see the updated visibility flags.
                OnPropertyChanged("BeneficiaryTypeItemSelected");
            }
        }
        void UpdateBeneficiaryTypeList(PopupDropDownModel ci)
        {
            if (ci is not null)
            {
                // A value that matches none of the options leaves the list and every item's
                // IsVisible untouched.
                if (BeneficiaryTypeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    // The copy holds the same item objects, so the IsVisible changes also show
                    // through the old collection; assigning the copy afterwards is what raises
                    // PropertyChanged for BeneficiaryTypeItemsSource. Example: selecting "O" sets
                    // IsVisible true on the local-bank option and false on "ALL", "B" and
                    // "OVERSEAS".
                    ObservableCollection<PopupDropDownModel> data =
                        new ObservableCollection<PopupDropDownModel>(BeneficiaryTypeItemsSource);
                    foreach (PopupDropDownModel i in data)
                        i.IsVisible = ci.OptionValue.Equals(i.OptionValue);

                    BeneficiaryTypeItemsSource = data;
                }
            }
        }
    }

    /// <summary>
    /// Plain data holder with settable properties and no behaviour; every property is a string
    /// except IsEditable.
    /// </summary>
    public class BeneficiaryListModel
    {

        public string BeneficiaryName { get; set; }

        public string EmailAddress { get; set; }

        public string BeneficiaryBank { get; set; }
        public string AccountNumber { get; set; }

        public string BeneficiaryId { get; set; }

        public string BankCode { get; set; }
        public string PaymentDestination { get; set; }

        public string ServiceName { get; set; }

        public string Hash { get; set; }

        public string AddressStreet { get; set; }
        public string BeneficiaryCountryName { get; set; }

        public string BeneficiaryCountryCode { get; set; }

        public string BeneficiaryBankName { get; set; }

        public string BeneficiaryBankSwiftBic { get; set; }

        public string IntermediaryBankName { get; set; }

        public string IntermediaryBankSwiftBic { get; set; }

        public string BeneficiaryBankAddress { get; set; }

        public string IntermediaryBankAddress { get; set; }

        public string BSBBankBeneficiary { get; set; }

        public bool IsEditable { get; set; }

        /// <summary>
        /// A plain string, separate from the view model's PropertyBase property of the same name.
        /// </summary>
        public string BeneficiaryType { get; set; }
    }
}
