/*
 * Each Instructions object is one row of the authorisation list. Its upper-case string properties
 * carry the record's values as text, and the remaining members drive display: colours, bold font,
 * expanded details and the status icon. Only SelectedItemColor and IsSelected raise
 * PropertyChanged, so a change to any other property shows only after the owning view model
 * reinserts the row. IsSelected also keeps INSTRUCTION_ID in Parent._checkedArrangements, so
 * Parent must be set before the row's checkbox is toggled. LIST_ICON maps INSTRUCTION_STATUS to a
 * platform-specific image on every read.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using LorvaVel.Shared;
using LorvaVel.Shared.Enum;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    public class Instructions : INotifyPropertyChanged
    {
        public Color? AuthorizationColor { get; set; }
        public Color? AuthorizationIconColor { get; set; }
        public string AuthorizationIcon { get; set; }
        public int ItemIndex { get; set; }
        public string REFERENCE { get; set; }
        public string INSTRUCTION_ID { get; set; }
        public string SOURCE_ACCOUNT_NUMBER { get; set; }
        public string DESTINATION_ACCOUNT_NUMBER { get; set; }
        public string INSTRUCTION_DATE { get; set; }
        public string AMOUNT { get; set; }
        public string INSTRUCTION_TYPE { get; set; }
        public string INSTRUCTION_TYPE_DISPLAY { get; set; }
        public string INSTRUCTION_STATUS { get; set; }
        public string INSTRUCTION_STATUS_FOR_DISPLAY { get; set; }
        public string CHANNEL_ID { get; set; }
        public string IS_ACTIONABLE { get; set; }
        public string IS_OTP { get; set; }
        public string ARCHIVED { get; set; }
        public string TRANSACTION_STATUS { get; set; }
        public string TRANSACTION_CURRENCY { get; set; }
        public string MESSAGE_FROM_BANK { get; set; }
        public bool TransactionStatusToShow { get; set; }
        public string SELECTED_MENU { get; set; }
        public string KIND_OF_PAYMENT { get; set; }
        /// <summary>
        /// Owning view model, whose _checkedArrangements list IsSelected updates.
        /// </summary>
        public AuthorizationListViewModel Parent { get; set; }
        public string InstructionProcessingStatus { get; set; }
        public string InstructionStatusBackgroundColor { get; set; }
        public string BENEFICIARY_NAME { get; set; }
        public string TRANSACTION_AMOUNT { get; set; }
        private string _selectedItemColor = "#FFFFFF";
        public string SelectedItemColor
        {
            get { return _selectedItemColor; }
            set { _selectedItemColor = value; OnPropertyChanged(nameof(SelectedItemColor)); }
        }
        /// <summary>
        /// CallerMemberName fills in the calling property's name, as in the SelectedItemColor
        /// setter.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private bool _isSelected;
        /// <summary>
        /// Keeps Parent._checkedArrangements in step on every set, even when the value is
        /// unchanged. Selecting adds the ID only if absent, and deselecting removes one matching
        /// entry. PropertyChanged fires only on an actual change.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (value == true)
                {
                    if (!Parent._checkedArrangements.Any(x => x.Equals(INSTRUCTION_ID)))
                    {
                        Parent._checkedArrangements.Add(INSTRUCTION_ID);
                    }
                }
                else
                {
                    if (Parent._checkedArrangements.Any(x => x.Equals(INSTRUCTION_ID)))
                    {
                        Parent._checkedArrangements.Remove(INSTRUCTION_ID);
                    }
                }

                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Plain auto-property with no notification; AuthorizationListViewModel.UpdateInstruction
        /// reinserts the row to refresh it.
        /// </summary>
        public bool IsVisibleDetails { get; set; }

        public FontAttributes _fontAttr;
        /// <summary>
        /// Shares _fontAttr with the public field that ShowOrHidePoducts writes directly; neither
        /// raises a change event.
        /// </summary>
        public FontAttributes FONT_ATTRIBUTES
        {
            get { return _fontAttr; }
            set { _fontAttr = value; }
        }


        ImageSource _listIcon;

        /// <summary>
        /// Returns null for an empty path or an unrecognised platform. On Windows the file is
        /// looked for under "Images/".
        /// </summary>
        ImageSource GetListIcon(string imagePath)
        {
            ImageSource imageSource = null;

            if (imagePath != "")
            {
                switch (AppUtility.CurrentDevicePlatform)
                {
                    case "iOS":
                        imageSource = ImageSource.FromFile(imagePath);
                        break;
                    case "Android":
                        imageSource = ImageSource.FromFile(imagePath);
                        break;
                    case "Windows":
                        imageSource = ImageSource.FromFile("Images/" + imagePath);
                        break;
                }
            }

            return imageSource;
        }
        /// <summary>
        /// Recomputed on every read, so a value passed to the setter is replaced on the next get.
        /// An empty or null status gives null.
        /// </summary>
        public ImageSource LIST_ICON
        {
            get
            {
                if (!string.IsNullOrEmpty(INSTRUCTION_STATUS))
                {
                    // After upper-casing, the status must exactly match an InstructionTypes name,
                    // for example "expired" becomes EXPIRED. Otherwise no icon is shown.
                    InstructionTypes itype;
                    if (!Enum.TryParse(INSTRUCTION_STATUS.ToUpperInvariant(), out itype))
                        return _listIcon = GetListIcon("");
                    switch (itype)
                    {
                        // ERROR and FAILED share icon_error.png, and SCHEDULED and
                        // WAITING_FOR_AUTHORISATION share icon_scheduled.png.
                        case InstructionTypes.ERROR:
                            _listIcon = GetListIcon("icon_error.png");
                            break;

                        case InstructionTypes.EXPIRED:
                            _listIcon = GetListIcon("icon_expired.png");

                            break;

                        case InstructionTypes.FAILED:
                            _listIcon = GetListIcon("icon_error.png");

                            break;

                        case InstructionTypes.IN_AUTHORISATION:
                            _listIcon = GetListIcon("icon_warning.png");

                            break;

                        case InstructionTypes.REJECTED:
                            _listIcon = GetListIcon("icon_delete.png");

                            break;

                        case InstructionTypes.SCHEDULED:
                            _listIcon = GetListIcon("icon_scheduled.png");

                            break;

                        case InstructionTypes.SUCCESS:
                            _listIcon = GetListIcon("icon_success.png");

                            break;

                        case InstructionTypes.WAITING_FOR_AUTHORISATION:
                            _listIcon = GetListIcon("icon_scheduled.png");
                            break;

                        // Any other parsed InstructionTypes value gets no icon.
                        default:
                            _listIcon = GetListIcon("");
                            break;
                    }

                    return _listIcon;
                }

                return null;
            }
            set
            {
                _listIcon = value;
            }
        }
    }
}
