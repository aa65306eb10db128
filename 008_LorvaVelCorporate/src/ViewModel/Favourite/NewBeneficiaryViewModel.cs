/*
 * Backs a form for entering a new beneficiary. Each input is held as a PropertyBase or a plain
 * property that raises a change notification. Four popup dropdowns (beneficiary type, beneficiary
 * bank, country, bank SWIFT) and a fifth for the intermediary bank SWIFT follow one pattern: an
 * items collection, a selected item and a popup height. Choosing an item copies its OptionText
 * into the matching field and marks only that item visible. Reassigning the collection recomputes
 * the height. Taps arrive through EntryTappedCommand as a control name; ProcessKeyTapped looks the
 * controls up on ContentPage, focuses the inner entry and opens the matching popup, while
 * ResetPopups closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.ApplicationModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.Favourite
{
    /// <summary>
    /// NewBeneficiaryViewModel Class
    /// </summary>
    public class NewBeneficiaryViewModel : ViewModelBase
    {

        private ContentPage page;
        /// <summary>
        /// Built in the constructor as a Command&lt;string&gt; that forwards to ProcessKeyTapped.
        /// The command parameter is the name of the tapped control on the page, for example
        /// "ddlCountry" or "txtIbanNumber".
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// IsLocalTypeSelected, IsOverseasTypeSelected, IsTypeSelected and IsLocalBankType are
        /// written by the BeneficiaryTypeItemSelected setter. IsSBEnable is written by the
        /// CountryItemSelected setter.
        /// </summary>
        private bool _IsLocalTypeSelected;
        private bool _IsSBEnable;
        private bool _IsTypeSelected;
        private bool _IsOverseasTypeSelected;
        private bool _IsEdit;
        private bool _IsLocalBankType;
        private bool _IsEmailTransactionDetailChecked;
        private PropertyBase _EmailAddress = new PropertyBase();
        private PropertyBase _BeneficiaryType = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _BeneficiaryTypeItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _BeneficiaryTypeItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Starts at 223 but is replaced by the fixed value 275 on every assignment of
        /// BeneficiaryTypeItemsSource, whatever the item count. The other dropdowns compute their
        /// height from their items instead.
        /// </summary>
        private int _BeneficiaryTypeDropdownHeight = 223;
        private PropertyBase _OverseasBeneficiaryName = new PropertyBase();
        private PropertyBase _IbanNumber = new PropertyBase();
        private PropertyBase _OverseasAddress = new PropertyBase();
        private PropertyBase _ForReference = new PropertyBase();
        private PropertyBase _BeneficiaryAccountNumber = new PropertyBase();
        private PropertyBase _BeneficiaryName = new PropertyBase();
        /// <summary>
        /// Has no initializer, so it stays 0 until BeneficiaryBankItemsSource is first assigned
        /// through its setter.
        /// </summary>
        private double _BeneficiaryBankPopupHeight;
        Dictionary<string, string> _PaymentMap = new Dictionary<string, string>();
        /// <summary>
        /// Notifies only when a new dictionary is assigned. Adding or changing entries in the
        /// current dictionary raises no change, because Dictionary is not observable.
        /// </summary>
        public Dictionary<string, string> PaymentMap
        {
            get
            {
                return this._PaymentMap;
            }

            set
            {
                this._PaymentMap = value;
                this.OnPropertyChanged("PaymentMap");
            }

        }
        /// <summary>
        /// A public field rather than a property, so replacing or filling it never raises a change
        /// notification.
        /// </summary>
        public List<BFDictionary<string, string>> AllBeneficiaryList = new List<BFDictionary<string, string>>();

        private PropertyBase _beneficiaryBank = new PropertyBase();

        /// <summary>
        /// Its Value receives the OptionText of the bank chosen in BeneficiaryBankItemSelected.
        /// </summary>
        public PropertyBase BeneficiaryBank
        {
            get
            {
                return _beneficiaryBank;
            }
            set
            {
                _beneficiaryBank = value;
                OnPropertyChanged("BeneficiaryBank");
            }
        }

        private ObservableCollection<PopupDropDownModel> _beneficiaryBankItemsSource = new ObservableCollection<PopupDropDownModel>();

        public ObservableCollection<PopupDropDownModel> BeneficiaryBankItemsSource
        {
            get
            {
                return _beneficiaryBankItemsSource;
            }
            set
            {
                _beneficiaryBankItemsSource = value;
                        // The height helper's result is cast to int before it is stored in the
                        // double property, so any fraction is dropped. A result of 223.7 is stored
                        // as 223. The height is recomputed each time UpdateBeneficiaryBankList
                        // reassigns the collection after a selection.
                        this.BeneficiaryBankPopupHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                OnPropertyChanged("BeneficiaryBankItemsSource");
            }
        }
        private PopupDropDownModel _BeneficiaryBankItemSelected = new PopupDropDownModel();

        public PopupDropDownModel BeneficiaryBankItemSelected
        {
            get
            {
                return _BeneficiaryBankItemSelected;
            }
            set
            {
                // The visibility filter runs before the field is written. A null item, or one
                // whose OptionValue is null, leaves BeneficiaryBank.Value as it was. The country
                // setter behaves differently and clears its field on null.
                _BeneficiaryBankItemSelected = value;
                UpdateBeneficiaryBankList(value);
                if(value!=null&& value.OptionValue!=null)
                {
                    BeneficiaryBank.Value = value.OptionText;
                }

                OnPropertyChanged("BeneficiaryBankItemSelected");
            }
        }

        /// <summary>
        /// Narrows the bank list to the chosen entry. It copies the items into a new collection and
        /// sets IsVisible true only on the item whose OptionValue equals the chosen one. The copy
        /// then goes back through the property setter, which raises a change for the whole
        /// collection and recomputes the popup height. The item objects are shared with the old
        /// collection, so their IsVisible changes show there too. If ci is null, or its OptionValue
        /// is not in the list, nothing changes. Example: with values A, B and C, choosing B leaves
        /// only B visible.
        /// </summary>
        private void UpdateBeneficiaryBankList(PopupDropDownModel ci)
        {
            if (ci != null && BeneficiaryBankItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var items = new ObservableCollection<PopupDropDownModel>(BeneficiaryBankItemsSource);
                foreach (var item in items)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                BeneficiaryBankItemsSource = items;
            }
        }

        private PropertyBase _country = new PropertyBase();

        /// <summary>
        /// Its Value is filled, or cleared to null, by CountryItemSelected.
        /// </summary>
        public PropertyBase Country
        {
            get
            {
                return _country;
            }
            set
            {
                _country = value;
                OnPropertyChanged("Country");
            }
        }

        private ObservableCollection<PopupDropDownModel> _countryItemsSource = new ObservableCollection<PopupDropDownModel>();

        public ObservableCollection<PopupDropDownModel> CountryItemsSource
        {
            get
            {
                return _countryItemsSource;
            }
            set
            {
                _countryItemsSource = value;
                this.CountryDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("CountryItemsSource");
            }
        }
        private PopupDropDownModel _CountryItemSelected = new PopupDropDownModel();

        /// <summary>
        /// Unlike the bank and SWIFT setters, this one accepts null. A null value sets
        /// Country.Value to null, and UpdateCountryList then does nothing.
        /// </summary>
        public PopupDropDownModel CountryItemSelected
        {
            get
            {
                return _CountryItemSelected;
            }
            set
            {
                _CountryItemSelected = value;
                Country.Value = value?.OptionText;
                
                // IsSBEnable is only ever set to true here. Choosing an item with empty text, or
                // clearing the selection, leaves an earlier true in place.
                if(value != null && !string.IsNullOrEmpty(value.OptionText))                      
                {                    
                    IsSBEnable = true;                    
                }
                UpdateCountryList(value);
                OnPropertyChanged("CountryItemSelected");

            }
        }

        /// <summary>
        /// Same visibility filter as the bank list. Only the item matching ci's OptionValue stays
        /// visible, and reassigning through CountryItemsSource recomputes CountryDropdownHeight.
        /// </summary>
        private void UpdateCountryList(PopupDropDownModel ci)
        {
            if (ci != null && CountryItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var items = new ObservableCollection<PopupDropDownModel>(CountryItemsSource);
                foreach (var item in items)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                CountryItemsSource = items;
            }
        }
        /// <summary>
        /// Default height used until CountryItemsSource is first assigned through its setter.
        /// </summary>
        private int _CountryDropdownHeight = 223;
        /// <summary>
        /// Rows of string pairs for the bank and intermediary bank SWIFT lookups. In this class
        /// they are only stored and exposed with change notification, and nothing here copies them
        /// into the dropdown item sources.
        /// </summary>
        private IList<BFDictionary<string, string>> _bankSwiftList = new List<BFDictionary<string, string>>();
        private IList<BFDictionary<string, string>> _IntermediaryBankSwiftList = new List<BFDictionary<string, string>>();
        public int CountryDropdownHeight
        {
            get
            {
                return _CountryDropdownHeight;
            }
            set
            {
                _CountryDropdownHeight = value;
                OnPropertyChanged("CountryDropdownHeight");
            }
        }
        /// <summary>
        /// Notifies only on reassignment. Adding rows to the current list raises no change.
        /// </summary>
        public IList<BFDictionary<string, string>> BankSwiftList
        {
            get
            {
                return _bankSwiftList;
            }
            set
            {
                _bankSwiftList = value;
                OnPropertyChanged("BankSwiftList");
            }
        }

        public IList<BFDictionary<string, string>> IntermediaryBankSwiftList
        {
            get
            {
                return _IntermediaryBankSwiftList;
            }
            set
            {
                _IntermediaryBankSwiftList = value;
                OnPropertyChanged("IntermediaryBankSwiftList");
            }
        }

        private PropertyBase _bankswift = new PropertyBase();

        /// <summary>
        /// Its Value receives the OptionText of the item chosen in BankSwiftItemSelected.
        /// </summary>
        public PropertyBase BankSwift
        {
            get
            {
                return _bankswift;
            }
            set
            {
                _bankswift = value;
                OnPropertyChanged("BankSwift");
            }
        }
        private ObservableCollection<PopupDropDownModel> _BankSwiftItemsSource = new ObservableCollection<PopupDropDownModel>();

        public ObservableCollection<PopupDropDownModel> BankSwiftItemsSource
        {
            get
            {
                return _BankSwiftItemsSource;
            }
            set
            {
                _BankSwiftItemsSource = value;
                // Recomputes the SWIFT popup height from the new items, truncated to int. Each
                // selection reassigns the collection, so the height follows the visibility changes
                // made by UpdateBankSwiftList.
                this.BankSwiftDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                OnPropertyChanged("BankSwiftItemsSource");
            }
        }
        private PopupDropDownModel _BankSwiftItemSelected = new PopupDropDownModel();

        public PopupDropDownModel BankSwiftItemSelected
        {
            get
            {
                return _BankSwiftItemSelected;
            }
            set
            {
                // Expects a non-null item: OptionText is read without a null check, before the
                // list is filtered and the change is raised.
                _BankSwiftItemSelected = value;
                BankSwift.Value = value.OptionText;
                UpdateBankSwiftList(value);
                OnPropertyChanged("BankSwiftItemSelected");
            }
        }

        /// <summary>
        /// Same visibility filter as the other dropdowns. Only the chosen SWIFT entry stays
        /// visible, and the copy goes back through BankSwiftItemsSource so the height is
        /// recomputed.
        /// </summary>
        private void UpdateBankSwiftList(PopupDropDownModel ci)
        {
            if (ci != null && BankSwiftItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var items = new ObservableCollection<PopupDropDownModel>(BankSwiftItemsSource);
                foreach (var item in items)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                BankSwiftItemsSource = items;
            }
        }
        /// <summary>
        /// Default height used until BankSwiftItemsSource is first assigned through its setter.
        /// </summary>
        private int _BankSwiftDropdownHeight = 223;

        public int BankSwiftDropdownHeight
        {
            get
            {
                return _BankSwiftDropdownHeight;
            }
            set
            {
                _BankSwiftDropdownHeight = value;
                OnPropertyChanged("BankSwiftDropdownHeight");
            }
        }
        private PropertyBase _IntermediaryBankswift = new PropertyBase();

        /// <summary>
        /// Its Value receives the OptionText of the item chosen in
        /// IntermediaryBankSwiftItemSelected.
        /// </summary>
        public PropertyBase IntermediaryBankswift
        {
            get
            {
                return _IntermediaryBankswift;
            }
            set
            {
                _IntermediaryBankswift = value;
                OnPropertyChanged("IntermediaryBankswift");
            }
        }

        /// <summary>
        /// The bank and intermediary bank name and address fields are plain strings whose setters
        /// only store the value and raise the change. Nothing in this class assigns them.
        /// </summary>
        private string _IntermediaryBankAddress;

        public string IntermediaryBankAddress
        {
            get
            {
                return _IntermediaryBankAddress;
            }
            set
            {
                _IntermediaryBankAddress = value;
                OnPropertyChanged("IntermediaryBankAddress");
            }
        }

        private string _BeneficiaryBankAddress;

        public string BeneficiaryBankAddress
        {
            get
            {
                return _BeneficiaryBankAddress;
            }
            set
            {
                _BeneficiaryBankAddress = value;
                OnPropertyChanged("BeneficiaryBankAddress");
            }
        }

        private string _IntermediaryBankName;

        public string IntermediaryBankName
        {
            get
            {
                return _IntermediaryBankName;
            }
            set
            {
                _IntermediaryBankName = value;
                OnPropertyChanged("IntermediaryBankName");
            }
        }

        private string _BeneficiaryBankName;

        public string BeneficiaryBankName
        {
            get
            {
                return _BeneficiaryBankName;
            }
            set
            {
                _BeneficiaryBankName = value;
                OnPropertyChanged("BeneficiaryBankName");
            }
        }

        private ObservableCollection<PopupDropDownModel> _IntermediaryBankSwiftItemsSource = new ObservableCollection<PopupDropDownModel>();

        public ObservableCollection<PopupDropDownModel> IntermediaryBankSwiftItemsSource
        {
            get
            {
                return _IntermediaryBankSwiftItemsSource;
            }
            set
            {
                _IntermediaryBankSwiftItemsSource = value;
                // Recomputes the intermediary SWIFT popup height from the new items, truncated to
                // int the same way as the other dropdowns.
                this.IntermediaryBankSwiftDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                OnPropertyChanged("IntermediaryBankSwiftItemsSource");
            }
        }
        private PopupDropDownModel _IntermediaryBankSwiftItemSelected = new PopupDropDownModel();

        public PopupDropDownModel IntermediaryBankSwiftItemSelected
        {
            get
            {
                return _IntermediaryBankSwiftItemSelected;
            }
            set
            {
                // Expects a non-null item, like BankSwiftItemSelected: OptionText is read before
                // any null check.
                _IntermediaryBankSwiftItemSelected = value;
                IntermediaryBankswift.Value = value.OptionText;
                UpdateIntermediaryBankSwiftList(value);
                OnPropertyChanged("IntermediaryBankSwiftItemSelected");
            }
        }

        /// <summary>
        /// Keeps only the chosen intermediary SWIFT entry visible. Reassigning through
        /// IntermediaryBankSwiftItemsSource raises the change and recomputes the height.
        /// </summary>
        private void UpdateIntermediaryBankSwiftList(PopupDropDownModel ci)
        {
            if (ci != null && IntermediaryBankSwiftItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var items = new ObservableCollection<PopupDropDownModel>(IntermediaryBankSwiftItemsSource);
                foreach (var item in items)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                IntermediaryBankSwiftItemsSource = items;
            }
        }
        /// <summary>
        /// Default height used until IntermediaryBankSwiftItemsSource is first assigned through its
        /// setter.
        /// </summary>
        private int _IntermediaryBankSwiftDropdownHeight = 223;

        public int IntermediaryBankSwiftDropdownHeight
        {
            get
            {
                return _IntermediaryBankSwiftDropdownHeight;
            }
            set
            {
                _IntermediaryBankSwiftDropdownHeight = value;
                OnPropertyChanged("IntermediaryBankSwiftDropdownHeight");
            }
        }
        private bool _IsEmailChecked;

        /// <summary>
        /// Wires the tap command and sets the header text from the resource string. All dropdown
        /// collections start empty, and their heights keep their defaults until the collections are
        /// assigned.
        /// </summary>
        public NewBeneficiaryViewModel()
        {
           EntryTappedCommand = new Command<string>(ProcessKeyTapped);
           this.HeaderText = BankFlexResx.lblNewBeneficiary;
        }

        public PropertyBase EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                _EmailAddress = value;
                OnPropertyChanged("EmailAddress");
            }
        }
        public PropertyBase BeneficiaryType
        {
            get
            {
                return _BeneficiaryType;
            }
            set
            {
                _BeneficiaryType = value;
                OnPropertyChanged("BeneficiaryType");
            }
        }
        /// <summary>
        /// Routes a tap by control name. An empty or null key does nothing. Dropdown keys find the
        /// EntryItemDropdown with that name, show and focus its inner "customDropdown" entry, then
        /// open the matching popup. Text keys focus the entry's inner "customText" control and
        /// close the popup. Any other non-empty key only closes the popup. Keys must match exactly;
        /// the intermediary dropdown key is "ddIntermediaryBankSwift".
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {               
                // All five popups are looked up up front on every tap, although each branch uses
                // at most one of them. A popup that is not found is skipped in its branch, but the
                // entry is still focused.
                var bt = this.ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
                var bb = this.ContentPage.FindByName<PopupDropDown>("BeneficiaryBankPopup");
                var cp= this.ContentPage.FindByName<PopupDropDown>("CountryPopup");
                var bsp = this.ContentPage.FindByName<PopupDropDown>("BankSwiftPopup");
                var ibsp = this.ContentPage.FindByName<PopupDropDown>("IntermediaryBankSwiftPopup");

                

                if (k == "ddlBeneficiaryType") {

                    var d = this.ContentPage.FindByName<EntryItemDropdown>(k);
                        var ce = d.FindByName<CustomEntry>("customDropdown");
                        var sl = d.FindByName<StackLayout>("SLCustomEntry");
                        if (ce != null)
                        {
                            ce.IsVisible = true;
                            // Focus is posted to the main thread rather than called directly, so
                            // it runs on the UI thread after the entry has been made visible.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ce.Focus();
                            });
                        }
                        if (bt != null)
                    {
                        // On the main thread, the screen is captured first. The image bytes are
                        // handed to the popup as its blurred background, and only then is the
                        // popup shown and IsPopUpDropDownOpen set. Because the popup waits for the
                        // capture to finish, it appears after the queued focus call.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] imgBArr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            bt.ImgBAr = imgBArr;
                            bt.IsVisible = true;
                            bt.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });

                    } 
                        
                }
                else if (k == "ddIntermediaryBankSwift") {
                    // Same sequence as the beneficiary type branch, but for the intermediary bank
                    // SWIFT dropdown and its popup.
                    var d = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (ibsp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] imgBArr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            ibsp.ImgBAr = imgBArr;
                            ibsp.IsVisible = true;
                            ibsp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });

                    }

                }
                else if (k == "ddlBankSwift")
                {                                       
                    // Same sequence for the bank SWIFT dropdown: focus its entry, then capture the
                    // screen and open BankSwiftPopup over the image.
                    var d = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (bsp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] imgBArr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            bsp.ImgBAr = imgBArr;
                            bsp.IsVisible = true;
                            bsp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });

                    }

                }
                else if (k == "ddlCountry")
                {
                    // Same sequence for the country dropdown, which opens CountryPopup.
                    var d = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (cp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] imgBArr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            cp.ImgBAr = imgBArr;
                            cp.IsVisible = true;
                            cp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });

                    }

                }
                else if (k == "ddlBeneficiaryBank")
                {
                    // Same sequence for the beneficiary bank dropdown, which opens
                    // BeneficiaryBankPopup.
                    var d = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (bb != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] imgBArr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            bb.ImgBAr = imgBArr;
                            bb.IsVisible = true;
                            bb.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });

                    }

                }                
                else if (k == "txtBeneficiaryBankBSB" || k == "txtBeneficiaryAccountNumber" ||
                    k == "txtEmails" || k == "txtBeneficiaryName" || k == "txtForReference" ||
                    k == "txtIbanNumber" || k == "txtOverseasBeneficiaryName" ||
                    k == "txtOverseasAddress" || k == "txtIntermediaryBankSwift")
                {
                    // Text inputs are EntryItemText controls whose inner entry is named
                    // "customText", unlike the "customDropdown" entry inside the dropdown
                    // controls.
                    var txt = this.ContentPage.FindByName<EntryItemText>(k);
                    var ce = txt.FindByName<CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                        // Tapping a text field closes any open dropdown state, so the popup does
                        // not stay over the keyboard input.
                        ResetPopups();
                }
                else
                {
                    ResetPopups();
                }                
            }

        }
        /// <summary>
        /// Clears IsPopUpDropDownOpen and hides the beneficiary type popup only. The bank, country
        /// and SWIFT popups keep their current visibility. It is public, so the page can also call
        /// it directly.
        /// </summary>
        public void ResetPopups()
        {
            var bt = this.ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
            

            this.IsPopUpDropDownOpen = false;
            

            if (bt != null)
            {
                bt.IsVisible = false;
            }
            
        }

        public PropertyBase ForReference
        {
            get
            {
                return _ForReference;
            }
            set
            {
                _ForReference = value;
                OnPropertyChanged("ForReference");
            }
        }

        public ObservableCollection<PopupDropDownModel> BeneficiaryTypeItemsSource
        {
            get
            {
                return _BeneficiaryTypeItemsSource;
            }
            set
            {
                _BeneficiaryTypeItemsSource = value;


                // A fixed height, unlike the computed heights of the other dropdowns. It is
                // reapplied each time UpdateBeneficiaryTypeList reassigns the collection.
                this.BeneficiaryTypeDropdownHeight = 275;
               

                OnPropertyChanged("BeneficiaryTypeItemsSource");
            }
        }

        public PopupDropDownModel BeneficiaryTypeItemSelected
        {
            get
            {
                return _BeneficiaryTypeItemSelected;
            }
            // Expects a non-null item, because OptionText and OptionValue are read directly. It
            // sets the type text, then IsTypeSelected, which is true only for a non-empty
            // OptionValue. Next it sets the local or overseas flags and IsLocalBankType, and
            // finally stores the item and filters the list. Example: "1820" gives local true,
            // overseas false and IsLocalBankType false. "2037" gives the same but with
            // IsLocalBankType true. "1369" gives overseas true and local false.
            set
            {

                BeneficiaryType.Value = value.OptionText;

                IsTypeSelected = !String.IsNullOrEmpty(value.OptionValue);

                // Any code other than these three, including an empty one, matches no case and
                // leaves both section flags as they were. Only IsTypeSelected and IsLocalBankType
                // are reset in that case.
                switch (value.OptionValue)
                {
                    case "1820":
                    //Local Bank Transfer
                    case "2037":
                        IsOverseasTypeSelected = false;
                        IsLocalTypeSelected = !String.IsNullOrEmpty(value.OptionValue);
                        break;

                    //Overseas Detail
                    case "1369":
                        IsLocalTypeSelected = false;
                        IsOverseasTypeSelected = !String.IsNullOrEmpty(value.OptionValue);
                        break;
                }

                IsLocalBankType = String.IsNullOrEmpty(value.OptionValue) ? false : (value.OptionValue.Equals("2037")) ? true : false;

                _BeneficiaryTypeItemSelected = value;
                UpdateBeneficiaryTypeList(value);
                OnPropertyChanged("BeneficiaryTypeItemSelected");
            }
        }
        /// <summary>
        /// Same visibility filter as the other dropdowns. Only the chosen type stays visible, and
        /// reassigning resets BeneficiaryTypeDropdownHeight to 275.
        /// </summary>
        private void UpdateBeneficiaryTypeList(PopupDropDownModel ci)
        {
            if(ci != null && BeneficiaryTypeItemsSource.Any(x => x.OptionValue == ci.OptionValue)){
                var items = new ObservableCollection<PopupDropDownModel>(BeneficiaryTypeItemsSource);
            foreach (var item in items)
            {
                item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
            }
            BeneficiaryTypeItemsSource = items;
            }
        }

        public int BeneficiaryTypeDropdownHeight
        {
            get
            {
                return _BeneficiaryTypeDropdownHeight;
            }
            set
            {
                _BeneficiaryTypeDropdownHeight = value;
                OnPropertyChanged("BeneficiaryTypeDropdownHeight");
            }
        }
        public PropertyBase OverseasBeneficiaryName
        {
            get
            {
                return _OverseasBeneficiaryName;
            }
            set
            {
                _OverseasBeneficiaryName = value;
                OnPropertyChanged("OverseasBeneficiaryName");
            }
        }
        public PropertyBase IbanNumber
        {
            get
            {
                return _IbanNumber;
            }
            set
            {
                _IbanNumber = value;
                OnPropertyChanged("IbanNumber");
            }
        }

        public PropertyBase OverseasAddress
        {
            get
            {
                return _OverseasAddress;
            }
            set
            {
                _OverseasAddress = value;
                OnPropertyChanged("OverseasAddress");
            }
        }

        /// <summary>
        /// True after a "1820" or "2037" type is chosen, and false after "1369".
        /// </summary>
        public bool IsLocalTypeSelected
        {
            get
            {
                return _IsLocalTypeSelected;
            }
            set
            {
                _IsLocalTypeSelected = value;
                OnPropertyChanged("IsLocalTypeSelected");
            }
        }
        /// <summary>
        /// Raised to true once a country with non-empty text is chosen. Nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool IsSBEnable
        {
            get
            {
                return _IsSBEnable;
            }
            set
            {
                _IsSBEnable = value;
                OnPropertyChanged("IsSBEnable");
            }
        }

        /// <summary>
        /// Tracks whether the last chosen beneficiary type had a non-empty OptionValue.
        /// </summary>
        public bool IsTypeSelected
        {
            get
            {
                return _IsTypeSelected;
            }
            set
            {
                _IsTypeSelected = value;
                OnPropertyChanged("IsTypeSelected");
            }
        }

        /// <summary>
        /// True after a "1369" type is chosen, and false after "1820" or "2037".
        /// </summary>
        public bool IsOverseasTypeSelected
        {
            get
            {
                return _IsOverseasTypeSelected;
            }
            set
            {
                _IsOverseasTypeSelected = value;
                OnPropertyChanged("IsOverseasTypeSelected");
            }
        }
        /// <summary>
        /// Only stored and notified here. No logic in this class reads it.
        /// </summary>
        public bool IsEdit
        {
            get
            {
                return _IsEdit;
            }

            set
            {
                _IsEdit = value;
                OnPropertyChanged("IsEdit");
            }
        }

        /// <summary>
        /// True only when the chosen type's OptionValue is exactly "2037". It is false for every
        /// other value, including empty.
        /// </summary>
        public bool IsLocalBankType
        {
            get
            {
                return _IsLocalBankType;
            }

            set
            {
                _IsLocalBankType = value;
                OnPropertyChanged("IsLocalBankType");
            }
        }

        public bool IsEmailTransactionDetailChecked
        {
            get
            {
                return _IsEmailTransactionDetailChecked;
            }
            set
            {
                _IsEmailTransactionDetailChecked = value;
                OnPropertyChanged("IsEmailTransactionDetailChecked");
            }
        }

        public PropertyBase BeneficiaryAccountNumber
        {
            get
            {
                return _BeneficiaryAccountNumber;
            }
            set
            {
                _BeneficiaryAccountNumber = value;
                OnPropertyChanged("BeneficiaryAccountNumber");
            }
        }

        public PropertyBase BeneficiaryName
        {
            get
            {
                return _BeneficiaryName;
            }
            set
            {
                _BeneficiaryName = value;
                OnPropertyChanged("BeneficiaryName");
            }
        }
        /// <summary>
        /// Declared as double but always receives an int-truncated value from the
        /// BeneficiaryBankItemsSource setter.
        /// </summary>
        public double BeneficiaryBankPopupHeight
        {
            get
            {
                return _BeneficiaryBankPopupHeight;
            }
            set
            {
                _BeneficiaryBankPopupHeight = value;
                OnPropertyChanged("BeneficiaryBankPopupHeight");
            }
        }

        public bool IsEmailChecked
        {
            get
            {
                return _IsEmailChecked;
            }

            set
            {
                _IsEmailChecked = value;
                OnPropertyChanged("IsEmailChecked");
            }
        }

        private PropertyBase _BeneficiaryBankBSB = new PropertyBase();

        /// <summary>
        /// Bound to the field reached by the "txtBeneficiaryBankBSB" tap key. It starts as an empty
        /// PropertyBase.
        /// </summary>
        public PropertyBase BeneficiaryBankBSB
        {
            get
            {
                return _BeneficiaryBankBSB;
            }
            set
            {
                _BeneficiaryBankBSB = value;
                OnPropertyChanged("BeneficiaryBankBSB");
            }
        }

        private string _labelOne;

        /// <summary>
        /// LabelOne and the related placeholder, error message, mandatory flag, max length and data
        /// type properties only store values and raise changes. LabelOneMaxLen is kept as a string,
        /// not a number.
        /// </summary>
        public string LabelOne
        {
            get => _labelOne;
            set
            {
                _labelOne = value;
                OnPropertyChanged("LabelOne");
            }
        }

        private string _labelOnePlaceHolder;

        public string LabelOnePlaceholder
        {
            get => _labelOnePlaceHolder;
            set
            {
                _labelOnePlaceHolder = value;
                OnPropertyChanged("LabelOnePlaceholder");
            }

        }

        private string _labelOneErrorMsg;

        public string LabelOneErrorMsg
        {
            get => _labelOneErrorMsg;
            set
            {
                _labelOneErrorMsg = value;
                OnPropertyChanged("LabelOneErrorMsg");
            }
        }

        private bool _labelIsOneMandatory;

        public bool LabelIsOneMandatory
        {
            get => _labelIsOneMandatory;
            set
            {
                _labelIsOneMandatory = value;
                OnPropertyChanged("LabelIsOneMandatory");
            }
        }

        private string _labelOneMaxLen;

        public string LabelOneMaxLen
        {
            get => _labelOneMaxLen;
            set
            {
                _labelOneMaxLen = value;
                OnPropertyChanged("LabelOneMaxLen");

            }
        }

        private string _labelOneDataType;

        public string LabelOneDataType
        {
            get => _labelOneDataType;
            set
            {
                _labelOneDataType = value;
                OnPropertyChanged("LabelOneDataType");
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so bindings read an empty length until it is
        /// set.
        /// </summary>
        string _BeneficiaryAccountLength = string.Empty;
        public string BeneficiaryAccountLength
        {
            get => _BeneficiaryAccountLength;
            set
            {
                _BeneficiaryAccountLength = value;
                OnPropertyChanged("BeneficiaryAccountLength");
            }
        }

        private bool _IsRegexNotMatched;

        /// <summary>
        /// Only stored and notified here. Nothing in this class assigns it.
        /// </summary>
        public bool IsRegexNotMatched
        {
            get => _IsRegexNotMatched;
            set
            {
                _IsRegexNotMatched = value;
                OnPropertyChanged("IsRegexNotMatched");
            }
        }
    }
}
