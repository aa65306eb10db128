/*
 * Holds the bindable state for an overseas transfer review screen: attached and selected file
 * lists, payment detail, review data, fee text and a payment map. The constructor sets the header
 * text and navigation colours. Every property except Page01Properties raises a change notification
 * when assigned, so bound views refresh only when a whole value is replaced.
 */
using System.Collections.Generic;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    public class VMTransferOverseasReview : ViewModelBase
    {
        private IList<FileDataModel> _FileList;
        private VMPaymentConfirmation _Detail;
        private ReviewDataModel reviewDataModel;
        private bool _displayFee;
        private string _fee;
        /// <summary>
        /// Starts as an empty string, while _fee starts null, so a Fees binding shows blank text
        /// before any assignment.
        /// </summary>
        private string _fees = string.Empty;
        private Dictionary<string, string> _paymentMap;
        /// <summary>
        /// Colours are hex strings and are set after base() runs.
        /// </summary>
        public VMTransferOverseasReview() : base()
        {
            HeaderText = DraraRiaResx.label_review;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }
        /// <summary>
        /// The notification uses a literal name, which must be updated if the property is renamed.
        /// </summary>
        public IList<FileDataModel> FileList { get => _FileList; set { _FileList = value; OnPropertyChanged("FileList"); } }

        public VMPaymentConfirmation Detail
        {
            get => _Detail;
            set
            {
                _Detail = value; OnPropertyChanged(nameof(Detail));
            }
        }

        public ReviewDataModel ReviewDataModel
        {
            get => reviewDataModel;
            set
            {
                reviewDataModel = value;
                OnPropertyChanged(nameof(ReviewDataModel));
            }
        }

        /// <summary>
        /// Auto-property with no change notification, so bindings will not see it reassigned.
        /// </summary>
        public BFDictionary<string, string> Page01Properties { get; set; }

        public bool DisplayFeeOnScreen
        {
            get => _displayFee;
            set
            {
                _displayFee = value;
                OnPropertyChanged("DisplayFeeOnScreen");
            }
        }

        public string Fees
        {
            get => _fees;
            set
            {
                _fees = value;
                OnPropertyChanged("Fees");
            }
        }

        public string DisplayFee
        {
            get => _fee;
            set
            {
                _fee = value;
                OnPropertyChanged("DisplayFee");
            }
        }

        public Dictionary<string, string> PaymentMap
        {
            get => _paymentMap;
            set
            {
                _paymentMap = value;
                OnPropertyChanged(nameof(PaymentMap));
            }
        }

         /// <summary>
         /// Starts as an empty list, so readers never see null here before assignment, unlike
         /// FileList.
         /// </summary>
         private IList<FileDataModel> _SelectedFileList = new List<FileDataModel>();

        public IList<FileDataModel> SelectedFileList
        {
            get { return _SelectedFileList; }
            set 
            { 
                // Only replacing the list raises a notification; adding items to the existing list
                // does not go through this setter.
                _SelectedFileList = value;
                OnPropertyChanged(nameof(SelectedFileList));
            }
        }
    }
}
