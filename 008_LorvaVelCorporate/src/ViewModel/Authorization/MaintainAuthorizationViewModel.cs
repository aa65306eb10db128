/*
 * Backs an authorisation screen that lists instructions, lets the user multi-select them for
 * approve or decline, and drives three filter dropdowns plus a decline/revert reason picker. A
 * long press on an approvable item selects it. While any item is selected, single taps toggle
 * selection. With nothing selected, a single tap stores the item in SelectedInstruction and raises
 * GetFinancialInstructionDetails. After each selection change, SetButtonStyle recomputes whether
 * approve and decline are enabled, and those setters also push matching background and text
 * colours. Dropdown taps look up controls by name on ContentPage, so ContentPage must point at the
 * page holding them before EntryTappedCommand or ResetPopups runs.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Models;

using CommunityToolkit.Maui.Core.Platform;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using System.Linq;
using System;
using Resources = LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    /// <summary>
    /// HeaderText, ContentPage, IsPopUpDropDownOpen and OnPropertyChanged are not declared in this
    /// class; they come from ViewModelBase, which it extends.
    /// </summary>
    public class MaintainAuthorizationViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound with a string key naming a dropdown entry; ProcessKeyTapped handles it.
        /// </summary>
        public ICommand EntryTappedCommand { private set; get; }
        /// <summary>
        /// Receives the pressed list item; a long press starts selection mode when the item can be
        /// approved.
        /// </summary>
        public ICommand LongPressCommand { private set; get; }
        /// <summary>
        /// Receives the tapped list item; the result depends on whether any item is already
        /// selected.
        /// </summary>
        public ICommand SingleTapCommand { private set; get; }
        /// <summary>
        /// Raised only from a single tap made while nothing is selected; SelectedInstruction
        /// already holds the tapped item when handlers run.
        /// </summary>
        public event EventHandler? GetFinancialInstructionDetails;
        /// <summary>True while an OTP for the authorisation is being asked for, so a second tap asks for none.</summary>
        public bool IsOtpGenerating { get; set; }
        /// <summary>
        /// Public backing field of AuthorisationIntructionList; assigning it directly instead of
        /// through the property raises no change notification.
        /// </summary>
        public ObservableCollection<AuthorisationIntructionModel> _AuthorisationIntructionList = new ObservableCollection<AuthorisationIntructionModel>();
        IList<BFDictionary<String, String>> _dataBundle;
        BFDictionary<string, string> _genericDataBundle;
        /// <summary>
        /// Backs IsAllInstruction; while it is true, SetButtonStyle keeps both action buttons
        /// disabled.
        /// </summary>
        bool _isAllInstruction;
        bool _isDeauthorise;
        string _deauthoriseReason;
        string _declineReason;
        /// <summary>
        /// The three filter selections start at "ALL".
        /// </summary>
        private string _SelectedServiceType = "ALL";
        private string _SelectedInstructionStatus = "ALL";
        private AuthorisationIntructionModel _SelectedInstruction = new AuthorisationIntructionModel();
        private string _SelectedTransactionStatus = "ALL";
        bool _IsInstructionResultEmpty;
        string _ErrorMessage;
        /// <summary>
        /// The three instruction bundles are only stored here and announced on change; nothing in
        /// this class reads them.
        /// </summary>
        IList<BFDictionary<String, String>> _AllInstructionsBundle = new List<BFDictionary<String, String>>();
        IList<BFDictionary<String, String>> _LazyFilterPreviousData = new List<BFDictionary<String, String>>();
        IList<BFDictionary<String, String>> _AllUnfilteredInstructionsBundle = new List<BFDictionary<String, String>>();
        /// <summary>
        /// Its Value receives the OptionText of whatever ServiceTypeItemSelected is set to.
        /// </summary>
        PropertyBase _ServiceType = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _ServiceTypeItemSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _ServiceTypeItemSelected = new PopupDropDownModel();
        PropertyBase _TransactionStatus = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _TransactionStatusItemSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _TransactionStatusItemSelected = new PopupDropDownModel();
        PropertyBase _InstructionStatus = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _InstructionStatusItemSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _InstructionStatusItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Each command's generic parameter type must match what the view binds: a string key for
        /// entries and an AuthorisationIntructionModel for list gestures.
        /// </summary>
        public MaintainAuthorizationViewModel()
        {
            HeaderText = Resources.BankFlexResx.lblAuthorisation;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            LongPressCommand = new Command<AuthorisationIntructionModel>(LonggPressCommand);
            SingleTapCommand = new Command<AuthorisationIntructionModel>(SingleeTapCommand);
        }
        /// <summary>
        /// Stops repeated long presses on non-approvable items from stacking alerts. It is set
        /// before the alert is awaited and cleared only by OkButtonTapped. Single taps neither
        /// check nor set it.
        /// </summary>
        bool displayAlertCalled = false;

        /// <summary>
        /// An item whose ShouldApprove is true is selected and tinted with the highlight colour.
        /// Any other item triggers the information alert instead, and the selection stays as it
        /// was. Both paths end in SetButtonStyle, so the buttons follow the new selection.
        /// </summary>
        private void LonggPressCommand(AuthorisationIntructionModel selectedItem)
        {
            if (selectedItem.ShouldApprove == true)
            {
                selectedItem.SelectedItemColor = "#c5e6ff";
                selectedItem.IsSelected = true;
            }
            else
            {
                // The flag is checked and set inside the main-thread callback, before the await. A
                // second press that queues its own callback therefore finds it already true and
                // shows nothing.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (!displayAlertCalled)
                    {
                        displayAlertCalled = true;
                        // OkButtonTapped is passed as the button callback, so tapping OK is what
                        // lets the next long press show an alert again.
                        await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(Resources.BankFlexResx.label_information,
                    Resources.BankFlexResx.cannot_authorize_deauthorize, Resources.BankFlexResx.btnOk,
                    null, OkButtonTapped, true, true, null, "");
                    }
                });
            }
            SetButtonStyle();
        }
        /// <summary>
        /// Selection mode means at least one list item has IsSelected true. Example: A is selected,
        /// and the user taps approvable B, so B becomes selected. Tapping A then clears it. Once no
        /// item remains selected, the next tap opens details instead of toggling.
        /// </summary>
        private async void SingleeTapCommand(AuthorisationIntructionModel selectedItem)
        {
            if (AuthorisationIntructionList.Any(x => x.IsSelected == true))
            {
                if (selectedItem.ShouldApprove == true)
                {
                    // Toggling works both ways, so tapping the last selected item ends selection
                    // mode. Its colour goes back to white at the same time.
                    selectedItem.IsSelected = !selectedItem.IsSelected;
                    selectedItem.SelectedItemColor = selectedItem.IsSelected ? "#c5e6ff" : "#FFFFFF";
                }
                else
                {
                    // In selection mode, a tap on an item that cannot be approved only shows the
                    // alert. It passes no OK callback and ignores displayAlertCalled.
                    await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(Resources.BankFlexResx.label_information,
                    Resources.BankFlexResx.cannot_authorize_deauthorize, Resources.BankFlexResx.btnOk,
                    null, null, true, true, null, "");
                }
                SetButtonStyle();
            }
            else
            {
                // SelectedInstruction is assigned before the event fires, so handlers that read it
                // see the tapped item. IsEditTapped is cleared first, so the details open in
                // non-edit state.
                SelectedInstruction = selectedItem;
                IsEditTapped = false;
                GetFinancialInstructionDetails?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// Only resets the long-press alert guard; the request argument is not used.
        /// </summary>
        void OkButtonTapped(Request r)
        {
            displayAlertCalled = false;
        }
		
		/// <summary>
		/// Approve is enabled only when at least one item is selected, IsAllInstruction is false,
		/// and no selected item has ShouldApprove equal to false. Decline follows the same rule
		/// with ShouldDecline. Example: selected A (ShouldApprove true, ShouldDecline true) and B
		/// (ShouldApprove true, ShouldDecline false) give approve enabled and decline disabled.
		/// </summary>
		public void SetButtonStyle()
        {
            IsApproveButtonEnable = AuthorisationIntructionList.Any(x => x.IsSelected == true) && IsAllInstruction == false && AuthorisationIntructionList.Any(x => x.IsSelected == true && x.ShouldApprove == false) == false;
            IsDeclineButtonEnable = AuthorisationIntructionList.Any(x => x.IsSelected == true) && IsAllInstruction == false && AuthorisationIntructionList.Any(x => x.IsSelected == true && x.ShouldDecline == false) == false;
        }


        /// <summary>
        /// A null or empty key does nothing. "ddlServiceType", "ddlTransactionStatus" and
        /// "ddlInstructionStatus" each open their own popup, and any other key closes all popups
        /// through ResetPopups. For a known key, the page must contain an element with that name,
        /// because the cast result is used without a null check.
        /// </summary>
        private void ProcessKeyTapped(string k)
        {


            // All three popups are looked up up front, but each branch uses only the one matching
            // its key.
            PopupDropDown? st = (PopupDropDown?)this.ContentPage.FindByName("PopupServiceType");

            PopupDropDown? ts = (PopupDropDown?)this.ContentPage.FindByName("PopupTransactionStatus");

            PopupDropDown? ins = (PopupDropDown?)this.ContentPage.FindByName("PopupInstructionStatus");


            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlServiceType")
                {
                    // The key doubles as the element name, and the inner "customDropdown" entry is
                    // looked up inside that element.
                    var d = (EntryItemDropdown)this.ContentPage.FindByName(k);

                    CustomEntry? ce = (CustomEntry?)d.FindByName("customDropdown");

                    var SL = (StackLayout?)d.FindByName("SLCustomEntry");

                    if (ce is not null)
                    {
                        // The inner entry is made visible, then focused on the main thread.
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (st is not null)
                    {
                        // The screen is captured and awaited before the popup is made visible. The
                        // captured image therefore shows the page without the popup, and it
                        // becomes the popup's blurred background.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var i = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            st.ImgBAr = i;
                            st.IsVisible = true;
                            st.BlurImage = true;
                            // IsPopUpDropDownOpen is set only after the popup is shown, inside the
                            // same main-thread callback.
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlTransactionStatus")
                {
                    // Same steps as the service type branch, using the transaction status popup.
                    var d = (EntryItemDropdown)this.ContentPage.FindByName(k);

                    CustomEntry? ce = (CustomEntry?)d.FindByName("customDropdown");

                    var SL = (StackLayout?)d.FindByName("SLCustomEntry");

                    if (ce is not null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                       {
                           ce.Focus();
                       });
                    }
                    if (ts is not null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var i = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ts.ImgBAr = i;
                            ts.IsVisible = true;
                            ts.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlInstructionStatus")
                {
                    // Same steps as the service type branch, using the instruction status popup.
                    var d = (EntryItemDropdown)this.ContentPage.FindByName(k);

                    CustomEntry? ce = (CustomEntry?)d.FindByName("customDropdown");

                    var SL = (StackLayout?)d.FindByName("SLCustomEntry");

                    if (ce is not null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (ins is not null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var i = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ins.ImgBAr = i;
                            ins.IsVisible = true;
                            ins.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else
                {

                    // Any other non-empty key, such as a tap elsewhere on the form, closes every
                    // dropdown popup.
                    this.ResetPopups();
                }
            }
        }
        /// <summary>
        /// Clears IsPopUpDropDownOpen first, then hides each popup that exists on the page and
        /// skips any that are missing. It leaves the inner entries' visibility unchanged.
        /// </summary>
        public void ResetPopups()
        {
            IsPopUpDropDownOpen = false;

            PopupDropDown? st = (PopupDropDown?)this.ContentPage.FindByName("PopupServiceType");

            PopupDropDown? ts = (PopupDropDown?)this.ContentPage.FindByName("PopupTransactionStatus");

            PopupDropDown? sd = (PopupDropDown?)this.ContentPage.FindByName("PopupInstructionStatus");

            if (st is not null)
            {
                st.IsVisible = false;
            }

            if (ts is not null)
            {
                ts.IsVisible = false;
            }

            if (sd is not null)
            {
                sd.IsVisible = false;
            }
        }

        /// <summary>
        /// Replacing the collection raises a notification, but selection and colour changes on the
        /// items do not go through this setter. SetButtonStyle and both tap handlers read the
        /// current collection.
        /// </summary>
        public ObservableCollection<AuthorisationIntructionModel> AuthorisationIntructionList
        {
            get => _AuthorisationIntructionList;
            set
            {
                this._AuthorisationIntructionList = value;
                OnPropertyChanged("AuthorisationIntructionList");
            }
        }

        /// <summary>
        /// Plain notifying holders follow; their setters store the value and raise
        /// OnPropertyChanged with the property's name.
        /// </summary>
        public IList<BFDictionary<String, String>> DataBundle
        {
            get
            {
                return _dataBundle;
            }
            set
            {
                _dataBundle = value;
                OnPropertyChanged("DataBundle");
            }
        }

        public BFDictionary<string, string> GenericDataBundle
        {
            get
            {
                return _genericDataBundle;
            }
            set
            {
                _genericDataBundle = value;
                OnPropertyChanged("GenericDataBundle");
            }
        }

        /// <summary>
        /// Setting this does not recompute the buttons; SetButtonStyle must run afterwards for the
        /// change to show.
        /// </summary>
        public bool IsAllInstruction
        {
            get
            {
                return _isAllInstruction;
            }
            set
            {
                _isAllInstruction = value;
                OnPropertyChanged("IsAllInstruction");
            }
        }

        public bool IsDeauthorise
        {
            get
            {
                return _isDeauthorise;
            }
            set
            {
                _isDeauthorise = value;
                OnPropertyChanged("IsDeauthorise");
            }
        }

        public string DeauthorizeReason
        {
            get
            {
                return _deauthoriseReason;
            }
            set
            {
                _deauthoriseReason = value;
                OnPropertyChanged("DeauthorizeReason");
            }
        }

        public string DeclineReason
        {
            get
            {
                return _declineReason;
            }
            set
            {
                _declineReason = value;
                OnPropertyChanged("DeclineReason");
            }
        }

        /// <summary>
        /// Plain string filters that start at "ALL", kept apart from the dropdown item selections
        /// below.
        /// </summary>
        public string SelectedServiceType
        {
            get
            {
                return _SelectedServiceType;
            }
            set
            {
                this._SelectedServiceType = value;
                OnPropertyChanged("SelectedServiceType");
            }
        }

        public string SelectedInstructionStatus
        {
            get
            {
                return _SelectedInstructionStatus;
            }
            set
            {
                this._SelectedInstructionStatus = value;
                OnPropertyChanged("SelectedInstructionStatus");
            }
        }

        /// <summary>
        /// Starts as an empty model, so it is never null before the first tap. Single tap replaces
        /// it with the tapped item.
        /// </summary>
        public AuthorisationIntructionModel SelectedInstruction
        {
            get
            {
                return _SelectedInstruction;
            }
            set
            {
                this._SelectedInstruction = value;
                OnPropertyChanged("SelectedInstruction");
            }
        }

        public string SelectedTransactionStatus
        {
            get
            {
                return _SelectedTransactionStatus;
            }
            set
            {
                this._SelectedTransactionStatus = value;
                OnPropertyChanged("SelectedTransactionStatus");
            }
        }

        public bool IsInstructionResultEmpty
        {
            get
            {
                return _IsInstructionResultEmpty;
            }
            set
            {
                this._IsInstructionResultEmpty = value;
                OnPropertyChanged("IsInstructionResultEmpty");
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                this._ErrorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public IList<BFDictionary<String, String>> AllInstructionsBundle
        {
            get
            {
                return _AllInstructionsBundle;
            }
            set
            {
                _AllInstructionsBundle = value;
                OnPropertyChanged("AllInstructionsBundle");
            }
        }

        public IList<BFDictionary<String, String>> LazyFilterPreviousData
        {
            get
            {
                return _LazyFilterPreviousData;
            }
            set
            {
                _LazyFilterPreviousData = value;
                OnPropertyChanged("LazyFilterPreviousData");
            }
        }

        public IList<BFDictionary<String, String>> AllUnfilteredInstructionsBundle
        {
            get
            {
                return _AllUnfilteredInstructionsBundle;
            }
            set
            {
                _AllUnfilteredInstructionsBundle = value;
                OnPropertyChanged("AllUnfilteredInstructionsBundle");
            }
        }

        /// <summary>
        /// Display holder for the service type entry; its Value is overwritten from
        /// ServiceTypeItemSelected.
        /// </summary>
        public PropertyBase ServiceType
        {
            get => _ServiceType;
            set
            {
                this._ServiceType = value;
                OnPropertyChanged("ServiceType");
            }
        }

        public ObservableCollection<PopupDropDownModel> ServiceTypeItemSource
        {
            get => _ServiceTypeItemSource;
            set
            {
                this._ServiceTypeItemSource = value;
                OnPropertyChanged("ServiceTypeItemSource");
            }
        }

        /// <summary>
        /// Stores the item, marks only its match visible in the source list, copies OptionText into
        /// ServiceType.Value, then notifies. It expects a non-null item, because value.OptionText
        /// is read without a guard.
        /// </summary>
        public PopupDropDownModel ServiceTypeItemSelected
        {
            get
            {
                return _ServiceTypeItemSelected;
            }
            set
            {
                this._ServiceTypeItemSelected = value;
                UpdateServiceTypeSelectedItemList(value);
                this.ServiceType.Value = value.OptionText;
                OnPropertyChanged("ServiceTypeItemSelected");
            }
        }
        /// <summary>
        /// Does nothing when ci is null or its OptionValue is absent from the source. Otherwise it
        /// copies the item references into a new collection, sets IsVisible true only on the item
        /// whose OptionValue matches, and assigns the new collection so bindings receive a fresh
        /// instance. Example: options A, B, C with B chosen leave only B visible.
        /// </summary>
        private void UpdateServiceTypeSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && ServiceTypeItemSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> newListItems = new ObservableCollection<PopupDropDownModel>(ServiceTypeItemSource);
                foreach (PopupDropDownModel item in newListItems)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                this.ServiceTypeItemSource = newListItems;
            }
        }

        /// <summary>
        /// Display holder for the transaction status entry; TransactionStatusItemSelected writes
        /// its Value.
        /// </summary>
        public PropertyBase TransactionStatus
        {
            get => _TransactionStatus;
            set
            {
                this._TransactionStatus = value;
                OnPropertyChanged("TransactionStatus");
            }
        }

        public ObservableCollection<PopupDropDownModel> TransactionStatusItemSource
        {
            get => _TransactionStatusItemSource;
            set
            {
                this._TransactionStatusItemSource = value;
                OnPropertyChanged("TransactionStatusItemSource");
            }
        }

        /// <summary>
        /// Same order as ServiceTypeItemSelected, updating TransactionStatus.
        /// </summary>
        public PopupDropDownModel TransactionStatusItemSelected
        {
            get
            {
                return _TransactionStatusItemSelected;
            }
            set
            {
                this._TransactionStatusItemSelected = value;
                UpdateTransactionStatusSelectedItemList(value);
                this.TransactionStatus.Value = value.OptionText;
                OnPropertyChanged("TransactionStatusItemSelected");
            }
        }
        /// <summary>
        /// Same visibility rebuild as UpdateServiceTypeSelectedItemList, applied to
        /// TransactionStatusItemSource.
        /// </summary>
        private void UpdateTransactionStatusSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && TransactionStatusItemSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> newListItems = new ObservableCollection<PopupDropDownModel>(TransactionStatusItemSource);
                foreach (PopupDropDownModel item in newListItems)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                this.TransactionStatusItemSource = newListItems;
            }
        }

        public PropertyBase InstructionStatus
        {
            get => _InstructionStatus;
            set
            {
                this._InstructionStatus = value;
                OnPropertyChanged("InstructionStatus");
            }
        }

        public ObservableCollection<PopupDropDownModel> InstructionStatusItemSource
        {
            get => _InstructionStatusItemSource;
            set
            {
                this._InstructionStatusItemSource = value;
                OnPropertyChanged("InstructionStatusItemSource");
            }
        }

        /// <summary>
        /// Same order as ServiceTypeItemSelected, updating InstructionStatus.
        /// </summary>
        public PopupDropDownModel InstructionStatusItemSelected
        {
            get
            {
                return _InstructionStatusItemSelected;
            }
            set
            {
                this._InstructionStatusItemSelected = value;
                UpdateInstructionStatusSelectedItemList(value);
                this.InstructionStatus.Value = value.OptionText;
                OnPropertyChanged("InstructionStatusItemSelected");
            }
        }
        /// <summary>
        /// Same visibility rebuild, applied to InstructionStatusItemSource.
        /// </summary>
        private void UpdateInstructionStatusSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && InstructionStatusItemSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> newListItems = new ObservableCollection<PopupDropDownModel>(InstructionStatusItemSource);
                foreach (PopupDropDownModel item in newListItems)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                this.InstructionStatusItemSource = newListItems;
            }
        }


        /// <summary>
        /// Display holder for the chosen decline or revert reason; DeclineRevertTypeItemSelected
        /// writes its Value.
        /// </summary>
        private PropertyBase _declineRevertType = new PropertyBase();

        public PropertyBase DeclineRevertType
        {
            get => _declineRevertType;
            set
            {
                this._declineRevertType = value;
                OnPropertyChanged("DeclineRevertType");
            }
        }


        private ObservableCollection<PopupDropDownModel> _declineRevertTypeList = new ObservableCollection<PopupDropDownModel>();

        /// <summary>
        /// Reason options for the decline/revert popup; the selection setter rebuilds this list.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> DeclineRevertTypeList
        {
            get => _declineRevertTypeList;
            set
            {
                this._declineRevertTypeList = value;
                OnPropertyChanged("DeclineRevertTypeList");
            }
        }
        private PopupDropDownModel _declineRevertTypeItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Besides the usual list update and text copy, it works out whether an "other" reason was
        /// picked. IsOtherReason is true only for the OptionValue "REVERTBACK_REASON_OTHER" or
        /// "DECLINE_REASON_OTHER". PopupHeight follows it: picking an other code gives 350, and any
        /// other option gives 242.
        /// </summary>
        public PopupDropDownModel DeclineRevertTypeItemSelected
        {
            get
            {
                return _declineRevertTypeItemSelected;
            }
            set
            {
                this._declineRevertTypeItemSelected = value;
                UpdateDeclineRevertTypeSelectedItemList(value);
                this.DeclineRevertType.Value = value.OptionText;
                IsOtherReason = "REVERTBACK_REASON_OTHER".Equals(value.OptionValue) || "DECLINE_REASON_OTHER".Equals(value.OptionValue);
                PopupHeight = IsOtherReason ? 350 : 242;
                OnPropertyChanged("DeclineRevertTypeItemSelected");
            }
        }
        /// <summary>
        /// Same visibility rebuild, applied to DeclineRevertTypeList.
        /// </summary>
        private void UpdateDeclineRevertTypeSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && DeclineRevertTypeList.Any(x => x.OptionValue == ci.OptionValue))
            {
                ObservableCollection<PopupDropDownModel> newListItems = new ObservableCollection<PopupDropDownModel>(DeclineRevertTypeList);
                foreach (PopupDropDownModel item in newListItems)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                this.DeclineRevertTypeList = newListItems;
            }
        }
        /// <summary>
        /// Set only by DeclineRevertTypeItemSelected, and always together with PopupHeight.
        /// </summary>
        private bool _isOtherReason = false;

        public bool IsOtherReason
        {
            get => _isOtherReason;
            set
            {
                this._isOtherReason = value;
                OnPropertyChanged("IsOtherReason");
            }
        }

        /// <summary>
        /// Holder for free-text reason input; nothing here reads or clears it when the reason type
        /// changes.
        /// </summary>
        private PropertyBase _otherReason = new PropertyBase();

        public PropertyBase OtherReason
        {
            get => _otherReason;
            set
            {
                this._otherReason = value;
                OnPropertyChanged("OtherReason");
            }
        }

        /// <summary>
        /// The starting value 242 equals the height used when no "other" reason is selected.
        /// </summary>
        private double _popupHeight = 242;
        public double PopupHeight
        {
            get => _popupHeight;
            set
            {
                this._popupHeight = value;
                OnPropertyChanged("PopupHeight");
            }
        }
        /// <summary>
        /// Text holders for the decline/revert popup; only stored and announced here.
        /// </summary>
        private string _declineRevertBackInfoText = string.Empty;
        public string DeclineRevertBackInfoText
        {
            get => _declineRevertBackInfoText;
            set
            {
                this._declineRevertBackInfoText = value;
                OnPropertyChanged("DeclineRevertBackInfoText");
            }
        }
        private string _declineRevertBackPlaceholderText = string.Empty;

        public string DeclineRevertBackPlaceholderText
        {
            get => _declineRevertBackPlaceholderText;
            set
            {
                this._declineRevertBackPlaceholderText = value;
                OnPropertyChanged("DeclineRevertBackPlaceholderText");
            }
        }
        /// <summary>
        /// Along with the flag, the setter picks colours from the "Colors" resource dictionary.
        /// Enabled gives a "lipstick" background with "white" text; disabled gives a "whiteThree"
        /// background with "grayCCC" text. The colour properties are set before the flag's own
        /// notification is raised.
        /// </summary>
        private bool _IsDeclineButtonEnable = false;

        public bool IsDeclineButtonEnable
        {
            get => _IsDeclineButtonEnable;
            set
            {
                this._IsDeclineButtonEnable = value;

                Color activeBgColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

                Color inActiveBgColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];

                if (value)
                {

                    DeclineButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];

                    DeclineButtonColor = activeBgColor;
                }
                else
                {

                    DeclineButtonColor = inActiveBgColor;

                    DeclineButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["grayCCC"];
                }

                OnPropertyChanged("IsDeclineButtonEnable");
            }
        }

        /// <summary>
        /// Starts at the disabled background, so the button looks disabled before the setter has
        /// ever run.
        /// </summary>
        private Color _DeclineButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
        public Color DeclineButtonColor
        {
            get => _DeclineButtonColor;
            set
            {
                this._DeclineButtonColor = value;
                OnPropertyChanged("DeclineButtonColor");
            }
        }

        /// <summary>
        /// Starts at the disabled text colour, matching the initial false flag.
        /// </summary>
        private Color _DeclineButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["grayCCC"];
        public Color DeclineButtonTextColor
        {
            get => _DeclineButtonTextColor;
            set
            {
                this._DeclineButtonTextColor = value;
                OnPropertyChanged("DeclineButtonTextColor");
            }
        }

        /// <summary>
        /// Same colour mapping as IsDeclineButtonEnable, applied to the approve button's colours.
        /// </summary>
        private bool _IsApproveButtonEnable = false;

        public bool IsApproveButtonEnable
        {
            get => _IsApproveButtonEnable;
            set
            {
                this._IsApproveButtonEnable = value;
                Color activeBgColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

                Color inActiveBgColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];

                if (value)
                {

                    ApproveButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];

                    ApproveButtonColor = activeBgColor;
                }
                else
                {

                    ApproveButtonColor = inActiveBgColor;

                    ApproveButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["grayCCC"];
                }

                OnPropertyChanged("IsApproveButtonEnable");
            }
        }

        /// <summary>
        /// Starts at the disabled background, matching _IsApproveButtonEnable being false.
        /// </summary>
        private Color _ApproveButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
        public Color ApproveButtonColor
        {
            get => _ApproveButtonColor;
            set
            {
                this._ApproveButtonColor = value;
                OnPropertyChanged("ApproveButtonColor");
            }
        }

        /// <summary>
        /// Starts at the disabled text colour.
        /// </summary>
        private Color _ApproveButtonTextColor = (Color)AppUtility.MergedDictionaries["Colors"]["grayCCC"];
        public Color ApproveButtonTextColor
        {
            get => _ApproveButtonTextColor;
            set
            {
                this._ApproveButtonTextColor = value;
                OnPropertyChanged("ApproveButtonTextColor");
            }
        }
        /// <summary>
        /// Message and MessageDescription start empty and are only stored and announced here.
        /// </summary>
        private string _Message = string.Empty;
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                this._Message = value;
                OnPropertyChanged("Message");
            }
        }

        private string _MessageDescription = string.Empty;
        public string MessageDescription
        {
            get
            {
                return _MessageDescription;
            }
            set
            {
                this._MessageDescription = value;
                OnPropertyChanged("MessageDescription");
            }
        }

        /// <summary>
        /// Exchange rate rows, held as string dictionaries; this class only stores them.
        /// </summary>
        IList<BFDictionary<string, string>> _CommertialExchangeRates = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> CommertialExchangeRates
        {
            get => _CommertialExchangeRates;
            set
            {
                this._CommertialExchangeRates = value;
                OnPropertyChanged("CommertialExchangeRates");
            }
        }
        /// <summary>
        /// Only stored here; nothing in this class sets or reads it.
        /// </summary>
        private string _SelectedTransfer;
        public string SelectedTransfer
        {
            get
            {
                return _SelectedTransfer;
            }
            set
            {
                _SelectedTransfer = value;
                OnPropertyChanged("SelectedTransfer");
            }
        }
        /// <summary>
        /// Cleared by a single tap just before GetFinancialInstructionDetails is raised; nothing
        /// here sets it true.
        /// </summary>
        private bool _IsEditTapped;
        public bool IsEditTapped
        {
            get
            {
                return _IsEditTapped;
            }
            set
            {
                _IsEditTapped = value;
                OnPropertyChanged("IsEditTapped");
            }
        }

        /// <summary>
        /// Favourites collection for transfers; held and announced only.
        /// </summary>
        private ObservableCollection<FavoriteListModel> _FavoriteListDataSourceTransfer = new ObservableCollection<FavoriteListModel>();
        public ObservableCollection<FavoriteListModel> FavoriteListDataSourceTransfer
        {
            get => _FavoriteListDataSourceTransfer;
            set
            {
                _FavoriteListDataSourceTransfer = value;
                OnPropertyChanged("FavoriteListDataSourceTransfer");
            }
        }
    }
}
