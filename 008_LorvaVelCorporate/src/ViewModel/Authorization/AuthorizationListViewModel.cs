/*
 * Backs the authorisation list screen: it holds the instruction rows, the state of three dropdowns
 * (instruction type filter, instruction status filter, decline/revert reason), six OTP digit
 * fields and the approval-mode flags. Nearly every setter calls OnPropertyChanged so bound views
 * refresh. Taps arrive through EntryTappedCommand, which either opens one of two blurred dropdown
 * popups looked up by name on ContentPage or closes them through ResetPopups. Row expansion is
 * tracked in _oldInstruction. Because an Instructions row raises no notification for
 * IsVisibleDetails or _fontAttr, a changed row is removed and reinserted in InstructionsList so
 * the list redraws it. Instructions rows write their checked state into the public
 * _checkedArrangements list held here.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Runtime.CompilerServices;
namespace LorvaVel.Corporate.ViewModel.Authorization
{
    /// <summary>
    /// Relies on ContentPage being set before any tap reaches ProcessKeyTapped or ResetPopups is
    /// called, since every popup and entry is found by its x:Name on that page.
    /// </summary>
    public class AuthorizationListViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for InstructionBundle, which stays null until assigned.
        /// </summary>
        private IList<BFDictionary<string, string>> _instructionBundle;
        /// <summary>
        /// Public field: writing it directly skips the AuthorisationTypeDict setter, so no change
        /// notification fires.
        /// </summary>
        public Dictionary<string, string> _authorisationTypeDict = new();
        public KeyValuePair<string, string> _authorisationTypeSelectedItem;
        public Color _buttonLayoutColor = new();
        private bool _isInstructionSelected;
        /// <summary>
        /// Text shown until TotalWorthForDisplay is first assigned: the total_worth resource
        /// followed by " 0.00".
        /// </summary>
        private string _totalWorthForDisplay = DraraRiaResx.total_worth + " 0.00";
        private bool _isRecurringStatusVisible;
        /// <summary>
        /// Rows bound to the list view; ShowOrHidePoducts and UpdateInstruction reorder entries in
        /// this same collection.
        /// </summary>
        public ObservableCollection<Instructions> _instructionsList = new();
        /// <summary>
        /// IDs of checked rows. Instructions.IsSelected adds an ID only if it is absent, so each ID
        /// appears at most once.
        /// </summary>
        public IList<string> _checkedArrangements = new List<string>();
        /// <summary>
        /// Row expanded last; null until the first ShowOrHidePoducts call.
        /// </summary>
        public Instructions _oldInstruction;
        private string _errorMessage;
        private bool _isInstructionResultEmpty;
        /// <summary>
        /// Separate from _instructionsList despite the similar name. It backs InstructionList, a
        /// plain IList that raises no collection events.
        /// </summary>
        private IList<Instructions> _InstructionList = new List<Instructions>();
        private string _totalWorth;
        private bool _isDeauthorise;
        private string _deauthoriseReason;
        private string _declineReason;
        /// <summary>
        /// Each of the three dropdowns uses a triple of fields: a PropertyBase for the shown text
        /// and validation, the option list, and the selected option.
        /// </summary>
        private PropertyBase _instructionType = new();
        private ObservableCollection<PopupDropDownModel> _instructionTypeList = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _instructionTypeItemSelected = new PopupDropDownModel();
        private PropertyBase _instructionStatus = new();
        private ObservableCollection<PopupDropDownModel> _instructionStatusList = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _instructionStatusItemSelected = new PopupDropDownModel();
        private PropertyBase _declineRevertType = new();
        private ObservableCollection<PopupDropDownModel> _declineRevertTypeList = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _declineRevertTypeItemSelected = new PopupDropDownModel();
        private bool _isOtherReason = false;
        private PropertyBase _otherReason = new();
        /// <summary>
        /// Default height of the decline/revert popup. DeclineRevertTypeItemSelected switches it
        /// between 242 and 350.
        /// </summary>
        private double _popupHeight = 242.0;
        private string _declineRevertBackInfoText = string.Empty;
        private string _declineRevertBackPlaceholderText = string.Empty;
        private IList<BFDictionary<string, string>> _dataBundle;
        private BFDictionary<string, string> _genericDataBundle;
        private Color _selectedItemColor = Colors.White;
        /// <summary>
        /// One field per OTP digit, Otp1 to Otp6, each bound to its own entry.
        /// </summary>
        private string _otp1;
        private string _otp2;
        private string _otp3;
        private string _otp4;
        private string _otp5;
        private string _otp6;
        private bool _fingerAuthorizedStatus = false;
        #endregion
        /// <summary>
        /// The command parameter is the x:Name of the tapped control. ProcessKeyTapped dispatches
        /// on it.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        public AuthorizationListViewModel()
        {
            HeaderText = DraraRiaResx.lblAuthorisation;
            IsMainMenuScreen = true;

            // Sets validation messages here so they exist before the view first validates the
            // reason fields.
            DeclineRevertType.ValidationMessage = DraraRiaResx.reason_not_specified;
            OtherReason.ValidationMessage = DraraRiaResx.modal_dialog_specifyReasonDetails;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        /// <summary>
        /// Dispatches on the tapped control's name. The two dropdown names open their popup,
        /// "txtDeclineReason" only clears IsPopUpDropDownOpen and leaves the popups as they are,
        /// any other non-empty name hides both popups, and a null or empty name does nothing.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // Both popups are looked up before branching; either may be null if the page lacks it,
            // and the branches check for that.
            var popupInstructionType = ContentPage.FindByName<PopupDropDown>("PopupInstructionType");
            var popupInstructionStatus = ContentPage.FindByName<PopupDropDown>("PopupInstructionStatus");
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlInstructionType")
                {
                    // The EntryItemDropdown is found under the same name as the key. Its inner
                    // "customDropdown" entry is made visible and focused.
                    var ku = ContentPage.FindByName<EntryItemDropdown>(k);
                    var customEntry = ku.FindByName<CustomEntry>("customDropdown");
                    var customStack = ku.FindByName<StackLayout>("SLCustomEntry");
                    if (customEntry != null)
                    {
                        customEntry.IsVisible = true;
                        // Focus is posted to the main thread rather than called directly inside
                        // the command handler.
                        MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                    }
                    if (popupInstructionType != null)
                    {

                        // Captures the screen first and hands the bytes to the popup as ImgBAr
                        // with BlurImage set. The popup is made visible and IsPopUpDropDownOpen
                        // set only after the capture completes.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] im = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            popupInstructionType.ImgBAr = im;
                            popupInstructionType.IsVisible = true;
                            popupInstructionType.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlInstructionStatus")
                {
                    // Same sequence as the instruction-type branch, applied to the status dropdown
                    // and its popup.
                    var ku = ContentPage.FindByName<EntryItemDropdown>(k);
                    var customEntry = ku.FindByName<CustomEntry>("customDropdown");
                    var customStack = ku.FindByName<StackLayout>("SLCustomEntry");
                    if (customEntry != null)
                    {
                        customEntry.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                    }
                    if (popupInstructionStatus != null)
                    {

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] im = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            popupInstructionStatus.ImgBAr = im;
                            popupInstructionStatus.IsVisible = true;
                            popupInstructionStatus.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtDeclineReason")
                {
                    // Leaves both popups in their current state and only clears the open flag.
                    IsPopUpDropDownOpen = false;
                }
                else
                {
                    ResetPopups();
                }
            }
        }
        /// <summary>
        /// Clears IsPopUpDropDownOpen, then hides whichever of the two instruction popups exists on
        /// the page. A popup that is absent is skipped.
        /// </summary>
        public void ResetPopups()
        {
            var popupTransferPopup = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
            var popupInstructionType = ContentPage.FindByName<PopupDropDown>("PopupInstructionType");
            var popupInstructionStatus = ContentPage.FindByName<PopupDropDown>("PopupInstructionStatus");
            IsPopUpDropDownOpen = false;
            if (popupInstructionType != null)
            {
                popupInstructionType.IsVisible = false;
            }
            if (popupInstructionStatus != null)
            {
                popupInstructionStatus.IsVisible = false;
            }
        }
        public IList<BFDictionary<string, string>> InstructionBundle
        {
            get { return _instructionBundle; }
            set
            {
                _instructionBundle = value;
                OnPropertyChanged(nameof(InstructionBundle));
            }
        }

        /// <summary>
        /// Plain auto-property: replacing either dictionary raises no change notification.
        /// </summary>
        public Dictionary<string, string> InstructionCountDisplayMessage { get; set; }
        public Dictionary<string, string> PendingInstructionsTotalAmount { get; set; }
        public Dictionary<string, string> AuthorisationTypeDict
        {
            get { return _authorisationTypeDict; }
            set { _authorisationTypeDict = value; OnPropertyChanged(nameof(AuthorisationTypeDict)); }
        }
        /// <summary>
        /// Builds a fresh list from AuthorisationTypeDict on every read. It raises no notification
        /// of its own, so a binding sees new entries only when it reads the property again.
        /// </summary>
        public List<KeyValuePair<string, string>> AuthorisationTypeList => AuthorisationTypeDict.ToList();
        public KeyValuePair<string, string> AuthorisationTypeSelectedItem
        {
            get { return _authorisationTypeSelectedItem; }
            set { _authorisationTypeSelectedItem = value; OnPropertyChanged(nameof(AuthorisationTypeSelectedItem)); }
        }
        /// <summary>
        /// Also drives ButtonLayoutColor: true gives #ee5351 and false gives light gray. The
        /// ButtonLayoutColor notification fires before the one for IsInstructionSelected.
        /// </summary>
        public bool IsInstructionSelected
        {
            get { return _isInstructionSelected; }
            set
            {
                _isInstructionSelected = value;
                if (value)
                {
                    ButtonLayoutColor = Color.FromArgb("#ee5351");
                }
                else
                {
                    ButtonLayoutColor = Microsoft.Maui.Graphics.Colors.LightGray;
                }
                OnPropertyChanged(nameof(IsInstructionSelected));
            }
        }
        public Color ButtonLayoutColor
        {
            get { return _buttonLayoutColor; }
            set
            {
                _buttonLayoutColor = value;
                OnPropertyChanged(nameof(ButtonLayoutColor));
            }
        }
        public bool IsRecurringStatusVisible
        {
            get { return _isRecurringStatusVisible; }
            set
            {
                _isRecurringStatusVisible = value;
                OnPropertyChanged(nameof(IsRecurringStatusVisible));
            }
        }
        public ObservableCollection<Instructions> InstructionsList
        {
            get { return _instructionsList; }
            set
            {
                _instructionsList = value;
                OnPropertyChanged(nameof(InstructionsList));
            }
        }
        /// <summary>
        /// Expands the tapped row in bold and collapses the previous one. Tapping an already
        /// expanded row keeps it expanded rather than toggling it. Example: tap A and A opens; tap
        /// B and A closes while B opens; tap B again and B stays open.
        /// </summary>
        public void ShowOrHidePoducts(Instructions instruction)
        {
            // The == comparison is a reference comparison, because Instructions defines no
            // equality operator.
            if (_oldInstruction == instruction)
            {
                instruction.IsVisibleDetails = true;
                instruction._fontAttr = FontAttributes.Bold;

                UpdateInstruction(instruction);
            }
            else
            {
                // Skipped on the first tap, when no row has been expanded yet.
                if (_oldInstruction != null)
                {
                    _oldInstruction.IsVisibleDetails = false;
                    _oldInstruction._fontAttr = FontAttributes.None;
                    UpdateInstruction(_oldInstruction);
                }


                instruction.IsVisibleDetails = true;
                instruction._fontAttr = FontAttributes.Bold;

                UpdateInstruction(instruction);
            }
            // Recorded on both paths, so the next tap compares against this row.
            _oldInstruction = instruction;
        }
        public IList<Instructions> InstructionList
        {
            get { return _InstructionList; }
            set
            {
                _InstructionList = value;
                OnPropertyChanged(nameof(InstructionList));
            }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }
        public bool IsInstructionResultEmpty
        {
            get { return _isInstructionResultEmpty; }
            set
            {
                _isInstructionResultEmpty = value;
                OnPropertyChanged(nameof(IsInstructionResultEmpty));
            }
        }
        /// <summary>
        /// Forces the list view to redraw one row by removing it and reinserting it at the same
        /// position. The index is read before Remove so the row returns to its old slot. The row
        /// must be in InstructionsList: IndexOf gives -1 otherwise, and Insert(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void UpdateInstruction(Instructions instruction)
        {

            var index = InstructionsList.IndexOf(instruction);
            InstructionsList.Remove(instruction);
            InstructionsList.Insert(index, instruction);
        }

        public string TotalWorth
        {
            get { return _totalWorth; }
            set
            {
                _totalWorth = value;
                OnPropertyChanged(nameof(TotalWorth));
            }
        }
        public string TotalWorthForDisplay
        {
            get { return _totalWorthForDisplay; }
            set
            {
                _totalWorthForDisplay = value;
                OnPropertyChanged(nameof(TotalWorthForDisplay));
            }
        }
        public bool IsDeauthorise
        {
            get { return _isDeauthorise; }
            set
            {
                _isDeauthorise = value;
                OnPropertyChanged(nameof(IsDeauthorise));
            }
        }
        public string DeauthorizeReason
        {
            get { return _deauthoriseReason; }
            set
            {
                _deauthoriseReason = value;
                OnPropertyChanged(nameof(DeauthorizeReason));
            }
        }
        public string DeclineReason
        {
            get { return _declineReason; }
            set
            {
                _declineReason = value;
                OnPropertyChanged(nameof(DeclineReason));
            }
        }

        /// <summary>
        /// Maps a server status to display text. "In Authorisation" with level "2" gives the
        /// lblAwaitingAuthorisation text plus " 2". "Waiting For Authorisation" always gives that
        /// text plus " 1". Any other status, for example "Expired", is looked up as the resource
        /// key "status_expired".
        /// </summary>
        public string GetInstructionStatus(string instructionStatus, string nextAuthorisactionLevelId)
        {
            string statusResource = string.Empty;
            switch (instructionStatus)
            {
                case "In Authorisation":
                    statusResource = DraraRiaResx.lblAwaitingAuthorisation + " " + nextAuthorisactionLevelId;
                    break;

                case "Waiting For Authorisation":
                    statusResource = DraraRiaResx.lblAwaitingAuthorisation + " 1";
                    break;

                default:
                    statusResource = Common.Utility.GetResource("status_" + instructionStatus.ToLower());
                    break;
            }

            return statusResource;
        }
       
        #region PopupFilterDropDown
        public PropertyBase InstructionType
        {
            get { return _instructionType; }
            set
            {
                _instructionType = value;
                OnPropertyChanged(nameof(InstructionType));
            }
        }
        public ObservableCollection<PopupDropDownModel> InstructionTypeList
        {
            get
            {
                return _instructionTypeList;
            }
            set
            {
                _instructionTypeList = value;
                OnPropertyChanged(nameof(InstructionTypeList));
            }
        }
        /// <summary>
        /// Expects a non-null option, because OptionText is read right after the list update.
        /// Setting it marks the option in InstructionTypeList and copies its text into
        /// InstructionType.Value.
        /// </summary>
        public PopupDropDownModel InstructionTypeItemSelected
        {
            get { return _instructionTypeItemSelected; }
            set
            {
                _instructionTypeItemSelected = value;
                UpdateInstructionTypeSelectedItemList(value);
                InstructionType.Value = value.OptionText;
                OnPropertyChanged(nameof(InstructionTypeItemSelected));
            }
        }
        /// <summary>
        /// Runs only when the option's OptionValue occurs in the list. It sets IsVisible true on
        /// matching entries and false on the rest, then assigns a new collection holding the same
        /// item objects so the bound view gets a fresh list. An option not in the list changes
        /// nothing.
        /// </summary>
        private void UpdateInstructionTypeSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && InstructionTypeList.Any(x => x.OptionValue == ci.OptionValue))
            {
                var obj = new ObservableCollection<PopupDropDownModel>(InstructionTypeList);
                foreach (var current in obj)
                {
                    current.IsVisible = ci.OptionValue.Equals(current.OptionValue);
                }
                InstructionTypeList = obj;
            }
        }
        public PropertyBase InstructionStatus
        {
            get { return _instructionStatus; }
            set
            {
                _instructionStatus = value;
                OnPropertyChanged(nameof(InstructionStatus));
            }
        }
        public ObservableCollection<PopupDropDownModel> InstructionStatusList
        {
            get
            {
                return _instructionStatusList;
            }
            set
            {
                _instructionStatusList = value;
                OnPropertyChanged(nameof(InstructionStatusList));
            }
        }
        /// <summary>
        /// Same pattern as InstructionTypeItemSelected, applied to the status filter list and
        /// InstructionStatus.
        /// </summary>
        public PopupDropDownModel InstructionStatusItemSelected
        {
            get { return _instructionStatusItemSelected; }
            set
            {
                _instructionStatusItemSelected = value;
                UpdateInstructionStatusSelectedItemList(value);
                InstructionStatus.Value = value.OptionText;
                OnPropertyChanged(nameof(InstructionStatusItemSelected));
            }
        }
        private void UpdateInstructionStatusSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && InstructionStatusList.Any(x => x.OptionValue == ci.OptionValue))
            {
                var obj = new ObservableCollection<PopupDropDownModel>(InstructionStatusList);
                foreach (var current in obj)
                {
                    current.IsVisible = ci.OptionValue.Equals(current.OptionValue);
                }
                InstructionStatusList = obj;
            }
        }
        public PropertyBase DeclineRevertType
        {
            get { return _declineRevertType; }
            set
            {
                _declineRevertType = value;
                OnPropertyChanged(nameof(DeclineRevertType));
            }
        }
        public ObservableCollection<PopupDropDownModel> DeclineRevertTypeList
        {
            get
            {
                return _declineRevertTypeList;
            }
            set
            {
                _declineRevertTypeList = value;
                OnPropertyChanged(nameof(DeclineRevertTypeList));
            }
        }
        /// <summary>
        /// Besides marking the option and copying its text, this flags the "other" reasons.
        /// IsOtherReason is set first because PopupHeight is derived from it.
        /// </summary>
        public PopupDropDownModel DeclineRevertTypeItemSelected
        {
            get { return _declineRevertTypeItemSelected; }
            set
            {
                _declineRevertTypeItemSelected = value;
                UpdateDeclineRevertTypeSelectedItemList(value);
                DeclineRevertType.Value = value.OptionText;
                // Only the two exact option values REVERTBACK_REASON_OTHER and
                // DECLINE_REASON_OTHER count as "other"; the comparison is case-sensitive.
                IsOtherReason = "REVERTBACK_REASON_OTHER".Equals(value.OptionValue) || "DECLINE_REASON_OTHER".Equals(value.OptionValue);
                // 350 leaves room for the extra OtherReason entry; 242 matches the field's initial
                // value.
                PopupHeight = IsOtherReason ? 350 : 242;
                OnPropertyChanged(nameof(DeclineRevertTypeItemSelected));
            }
        }
        /// <summary>
        /// Same marking logic as UpdateInstructionTypeSelectedItemList, applied to
        /// DeclineRevertTypeList.
        /// </summary>
        private void UpdateDeclineRevertTypeSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null && DeclineRevertTypeList.Any(x => x.OptionValue == ci.OptionValue))
            {
                var obj = new ObservableCollection<PopupDropDownModel>(DeclineRevertTypeList);
                foreach (var current in obj)
                {
                    current.IsVisible = ci.OptionValue.Equals(current.OptionValue);
                }
                DeclineRevertTypeList = obj;
            }
        }
        public bool IsOtherReason
        {
            get { return _isOtherReason; }
            set
            {
                _isOtherReason = value;
                OnPropertyChanged(nameof(IsOtherReason));
            }
        }
        /// <summary>
        /// Its ValidationMessage is set in the constructor, and it is shown only while
        /// IsOtherReason is true.
        /// </summary>
        public PropertyBase OtherReason
        {
            get { return _otherReason; }
            set
            {
                _otherReason = value;
                OnPropertyChanged(nameof(OtherReason));
            }
        }
        public double PopupHeight
        {
            get { return _popupHeight; }
            set
            {
                _popupHeight = value;
                OnPropertyChanged(nameof(PopupHeight));
            }
        }
        public string DeclineRevertBackInfoText
        {
            get { return _declineRevertBackInfoText; }
            set
            {
                _declineRevertBackInfoText = value;
                OnPropertyChanged(nameof(DeclineRevertBackInfoText));
            }
        }
        public string DeclineRevertBackPlaceholderText
        {
            get { return _declineRevertBackPlaceholderText; }
            set
            {
                _declineRevertBackPlaceholderText = value;
                OnPropertyChanged(nameof(DeclineRevertBackPlaceholderText));
            }
        }
        #endregion
        public Color SelectedItemColor
        {
            get { return _selectedItemColor; }
            set
            {
                _selectedItemColor = value;
                OnPropertyChanged(nameof(SelectedItemColor));
            }
        }

        public IList<BFDictionary<string, string>> DataBundle
        {
            get { return _dataBundle; }
            set
            {
                _dataBundle = value;
                OnPropertyChanged(nameof(DataBundle));
            }
        }

        public BFDictionary<string, string> GenericDataBundle
        {
            get { return _genericDataBundle; }
            set
            {
                _genericDataBundle = value;
                OnPropertyChanged(nameof(GenericDataBundle));
            }
        }

        public string Otp1
        {
            get { return _otp1; }
            set
            {
                _otp1 = value;
                OnPropertyChanged(nameof(Otp1));
            }
        }
        public string Otp2
        {
            get { return _otp2; }
            set
            {
                _otp2 = value;
                OnPropertyChanged(nameof(Otp2));
            }
        }
        public string Otp3
        {
            get { return _otp3; }
            set
            {
                _otp3 = value;
                OnPropertyChanged(nameof(Otp3));
            }
        }
        public string Otp4
        {
            get { return _otp4; }
            set
            {
                _otp4 = value;
                OnPropertyChanged(nameof(Otp4));
            }
        }
        public string Otp5
        {
            get { return _otp5; }
            set
            {
                _otp5 = value;
                OnPropertyChanged(nameof(Otp5));
            }
        }
        public string Otp6
        {
            get { return _otp6; }
            set
            {
                _otp6 = value;
                OnPropertyChanged(nameof(Otp6));
            }
        }
        /// <summary>
        /// Backing fields for the two approval-mode flags declared just below.
        /// </summary>
        bool _isOtpAuth, _isFingerPrintAuth;
        /// <summary>The user's mechanism asks for an OTP to approve.</summary>
        public bool IsOtpAuth { get => _isOtpAuth; set { _isOtpAuth = value; OnPropertyChanged(nameof(IsOtpAuth)); } }
        /// <summary>The user's mechanism asks for a fingerprint to approve.</summary>
        public bool IsFingerPrintAuth { get => _isFingerPrintAuth; set { _isFingerPrintAuth = value; OnPropertyChanged(nameof(IsFingerPrintAuth)); } }
        /// <summary>An approval failed after the list changed: the list is rebuilt from the answer once.</summary>
        public bool IsPageRefreshRequired { get; set; }
        /// <summary>
        /// Raises notification on every set, even when the value is unchanged.
        /// </summary>
        public bool FingerAuthorizedStatus
        {
            get { return _fingerAuthorizedStatus; }
            set
            {
                _fingerAuthorizedStatus = value;
                OnPropertyChanged(nameof(FingerAuthorizedStatus));
            }
        }
    }

    
}
