/*
 * Holds the state that two popups bind to. BankFlexModalPopupViewModel carries what a modal shows:
 * header text, date and time, amount, header image, status icon and colours, key/value rows,
 * instruction data and a transaction object. DepositPopUpViewModel carries a message, a result map
 * and fixed-deposit data. Neither class runs any logic: a caller fills them through their setters.
 * All setters except Response's call the inherited OnPropertyChanged, and they do so on every
 * assignment, even when the new value equals the old one.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.BankFlexModalPopup
{
    /// <summary>
    /// The constructor sets nothing, so every field starts at its type default (null or false), and
    /// a view that binds before the caller fills it sees empty values.
    /// </summary>
    public class BankFlexModalPopupViewModel : ViewModelBase
    {
        /// <summary>
        /// Stores the caller's reference as given, so later changes the caller makes to that
        /// dictionary show through Response.
        /// </summary>
        private BFDictionary<string, string> _response;
        private Color _statusIconBG;
        private string _statusIcon;
        private BFDictionary<string, string> modalTabularData;
        private string modalHeaderText;
        private string modalHeaderDateTime;
        private string modalAmount;
        private string modalHeaderImageName;
        private string modalHeaderImage;


        private BFDictionary<string, string> instructionData;
        private string instructionType;
        private bool fromTemplate;
        private string congMsg;
        private transactionModel tModal;

        private string statusBarColor;
        private bool isBlankValuesToBeShown;
        private string modalStatus;
          
        public BankFlexModalPopupViewModel()
        {
        }

        public BFDictionary<string, string> Response
        {
            get
            {
                return _response;
            }
            set
            {
                // Only stores the value and raises no PropertyChanged, unlike every other setter
                // in this class, so a binding to Response reads just the value present when it
                // first evaluates.
                _response = value;
            }
        }

        public Color StatusIconBG
        {
            get { return _statusIconBG; }
            set
            {
                _statusIconBG = value;
                OnPropertyChanged(nameof(StatusIconBG));
            }
        }

        public string StatusIcon
        {
            get { return _statusIcon; }
            set
            {
                _statusIcon = value;
                OnPropertyChanged(nameof(StatusIcon));
            }
        }

        /// <summary>
        /// Replacing the dictionary raises ModalTabularData, but adding or changing entries in the
        /// current instance does not, so a view redraws only when a new instance is assigned.
        /// </summary>
        public BFDictionary<string, string> ModalTabularData
        {
            get
            {
                return modalTabularData;
            }

            set
            {
                modalTabularData = value;
                OnPropertyChanged(nameof(ModalTabularData));
            }
        }

        public string ModalHeaderText
        {
            get
            {
                return modalHeaderText;
            }

            set
            {
                modalHeaderText = value;
                OnPropertyChanged(nameof(ModalHeaderText));
            }
        }

        public string ModalHeaderDateTime
        {
            get
            {
                return modalHeaderDateTime;
            }

            set
            {
                modalHeaderDateTime = value;
                OnPropertyChanged(nameof(ModalHeaderDateTime));
            }
        }

        public string ModalAmount
        {
            get
            {
                return modalAmount;
            }

            set
            {
                modalAmount = value;
                OnPropertyChanged(nameof(ModalAmount));
            }
        }

        public string ModalHeaderImageName
        {
            get
            {
                return modalHeaderImageName;
            }

            set
            {
                modalHeaderImageName = value;
                OnPropertyChanged(nameof(ModalHeaderImageName));
            }
        }

        public string ModalHeaderImage
        {
            get
            {
                return modalHeaderImage;
            }

            set
            {
                modalHeaderImage = value;
                OnPropertyChanged(nameof(ModalHeaderImage));
            }
        }

        public BFDictionary<string, string> InstructionData
        {
            get
            {

                return instructionData;
            }

            set
            {
                instructionData = value;
                OnPropertyChanged(nameof(InstructionData));
            }
        }

        public string InstructionType
        {
            get
            {

                return instructionType;
            }

            set
            {
                instructionType = value;
                OnPropertyChanged(nameof(InstructionType));
            }
        }

        public bool FromTemplate
        {
            get
            {
                return fromTemplate;
            }

            set
            {
                fromTemplate = value;
                OnPropertyChanged(nameof(FromTemplate));
            }
        }

        public string CongMsg
        {
            get
            {
                return congMsg;
            }

            set
            {
                congMsg = value;
                OnPropertyChanged(nameof(CongMsg));
            }
        }

        /// <summary>
        /// Holds the whole transaction object, so changes made to its own members are not announced
        /// through TModal unless TModal itself is reassigned.
        /// </summary>
        public transactionModel TModal
        {
            get
            {
                return tModal;
            }

            set
            {
                tModal = value;
                OnPropertyChanged(nameof(TModal));
            }
        }

        /// <summary>
        /// Kept as a string, unlike StatusIconBG which is a Color, and the class stores whatever
        /// text it is given without checking it.
        /// </summary>
        public string StatusBarColor
        {
            get
            {
                return statusBarColor;
            }

            set
            {
                statusBarColor = value;
                OnPropertyChanged(nameof(StatusBarColor));
            }
        }

        /// <summary>
        /// Starts false, and nothing in this class reads it, so its effect on blank values lies
        /// wholly in what binds to it.
        /// </summary>
        public bool IsBlankValuesToBeShown
        {
            get
            {
                return isBlankValuesToBeShown;
            }

            set
            {
                isBlankValuesToBeShown = value;
                OnPropertyChanged(nameof(IsBlankValuesToBeShown));
            }
        }

        public string ModalStatus
        {
            get
            {
                return modalStatus;
            }

            set
            {
                modalStatus = value;
                OnPropertyChanged(nameof(ModalStatus));
            }
        }
    }

    /// <summary>
    /// Unlike the modal view-model, this class creates its collection fields at construction, so
    /// result, FixedDepositList and FixedDepositCollection are non-null until someone assigns null,
    /// while Message alone starts null.
    /// </summary>
    public class DepositPopUpViewModel : ViewModelBase
    {
        private string _message;
        private BFDictionary<string, string> _result = new BFDictionary<string, string>();
        private BFDictionary<string, string> _fixedDepositList = new BFDictionary<string, string>();
        private StandardFD _fixedDepositCollection = new StandardFD();

        public DepositPopUpViewModel() { }

        /// <summary>
        /// The property name is lower-case, so bindings must use the path "result" exactly, and
        /// nameof sends that same name in the notification.
        /// </summary>
        public BFDictionary<string, string> result
        {
            get { return _result; }
            set
            {
                _result = value;
                OnPropertyChanged(nameof(result));
            }
        }
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public BFDictionary<string, string> FixedDepositList
        {
            get { return _fixedDepositList; }
            set
            {
                _fixedDepositList = value;
                OnPropertyChanged(nameof(FixedDepositList));
            }
        }

        /// <summary>
        /// The setter accepts null and replaces the instance made at construction, after which
        /// bindings see null.
        /// </summary>
        public StandardFD FixedDepositCollection
        {
            get { return _fixedDepositCollection; }
            set
            {
                _fixedDepositCollection = value;
                OnPropertyChanged(nameof(FixedDepositCollection));
            }
        }
    }
}
