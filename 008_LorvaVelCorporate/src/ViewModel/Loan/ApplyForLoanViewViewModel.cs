/*
 * Holds the bindable state of a loan-application view: selected account and currency, cheque and
 * delivery choices, transaction details, loan terms, supporting-document data, status texts and
 * colours, and flags for the approve, revert and decline actions. The class has no logic of its
 * own; callers fill the properties and the view reads them through bindings. Every setter stores
 * the new value and then calls OnPropertyChanged with the property's name as a string literal. It
 * does not compare with the old value, so assigning the same value again still raises a
 * notification.
 */
using System.Collections.Generic;

#nullable enable

namespace LorvaVel.Corporate.ViewModel.Loan
{
    /// <summary>
    /// The constructor sets only the header text. Every other property keeps its default until a
    /// caller assigns it: strings without an initializer read as null, and those initialized with
    /// string.Empty read as empty.
    /// </summary>
    public class ApplyForLoanViewViewModel : ViewModelBase
    {
        public ApplyForLoanViewViewModel()
        {
            // HeaderText is declared outside this class; it is read from the shared resources
            // once, at construction, and is not refreshed later.
            HeaderText = Shared.Resources.BankFlexResx.lbl_apply_for_loan;
        }

        /// <summary>
        /// The dictionary is kept by reference. Changing its entries after assignment raises no
        /// notification; only assigning a whole dictionary does.
        /// </summary>
        private Dictionary<string, string> _transactionBundle;
        public Dictionary<string, string> TransactionBundle
        {
            get
            {
                return _transactionBundle;
            }
            set
            {
                _transactionBundle = value;
                // A binding reacts only when this literal matches the property name exactly, so
                // renaming the property means changing this string too.
                OnPropertyChanged("TransactionBundle");
            }
        }

        private string _redirectFrom;

        public string RedirectFrom
        {
            get
            {
                return _redirectFrom;
            }
            set
            {
                _redirectFrom = value;
                OnPropertyChanged("RedirectFrom");
            }
        }


        /// <summary>
        /// These fields use a capitalised underscore spelling while others use camel case. The
        /// notification strings follow the property names, not the field names.
        /// </summary>
        private string _SelectAccountNumber;

        public string SelectAccountNumber
        {
            get
            {
                return _SelectAccountNumber;
            }
            set
            {
                _SelectAccountNumber = value;
                OnPropertyChanged("SelectAccountNumber");
            }
        }
        private string _SelectAccountCurrency;

        public string SelectAccountCurrency
        {
            get
            {
                return _SelectAccountCurrency;
            }
            set
            {
                _SelectAccountCurrency = value;
                OnPropertyChanged("SelectAccountCurrency");
            }
        }
        private string _NoOfCheques;

        public string NoOfCheques
        {
            get
            {
                return _NoOfCheques;
            }
            set
            {
                _NoOfCheques = value;
                OnPropertyChanged("NoOfCheques");
            }
        }
        private string _DeliveryOption;

        public string DeliveryOption
        {
            get
            {
                return _DeliveryOption;
            }
            set
            {
                _DeliveryOption = value;
                OnPropertyChanged("DeliveryOption");
            }
        }
        private string _TypeOfChequebook;

        public string TypeOfChequebook
        {
            get
            {
                return _TypeOfChequebook;
            }
            set
            {
                _TypeOfChequebook = value;
                OnPropertyChanged("TypeOfChequebook");
            }
        }

       

        private string _transactionCurrency;

        public string TransactionCurrency
        {
            get
            {
                return _transactionCurrency;
            }
            set
            {
                _transactionCurrency = value;
                OnPropertyChanged("TransactionCurrency");
            }
        }

        private string _transactionStatus;

        public string TransactionStatus
        {
            get
            {
                return _transactionStatus;
            }
            set
            {
                _transactionStatus = value;
                OnPropertyChanged("TransactionStatus");
            }
        }

        /// <summary>
        /// This starts as string.Empty rather than null, as do LoanType, Amount, Rate, Duration and
        /// Comment below. Readers of these get an empty string before any assignment, while the
        /// other string properties start as null.
        /// </summary>
        private string _transactionDate = string.Empty;

        public string TransactionDate
        {
            get
            {
                return _transactionDate;
            }
            set
            {
                _transactionDate = value;
                OnPropertyChanged("TransactionDate");
            }
        }

        

        /// <summary>
        /// The three action flags are independent. Nothing in this class derives them from
        /// TransactionStatus; each changes only when assigned directly.
        /// </summary>
        private bool _isApproveEnable;

        public bool IsApproveEnable
        {
            get { return _isApproveEnable; }
            set
            {
                _isApproveEnable = value;
                OnPropertyChanged("IsApproveEnable");
            }
        }

        private bool _isRevertEnable;

        public bool IsRevertEnable
        {
            get { return _isRevertEnable; }
            set
            {
                _isRevertEnable = value;
                OnPropertyChanged("IsRevertEnable");
            }
        }

        private bool _isDeclineEnable;
        public bool IsDeclineEnable
        {
            get { return _isDeclineEnable; }
            set
            {
                _isDeclineEnable = value;
                OnPropertyChanged("IsDeclineEnable");
            }
        }

        private string _LoanType = string.Empty;
        public string LoanType
        {
            get { return _LoanType; }
            set
            {
                _LoanType = value;
                OnPropertyChanged("LoanType");
            }
        }

        /// <summary>
        /// Amount, Rate and Duration are plain strings, so nothing here parses them or checks a
        /// range. A value such as "12.5" is stored and handed to the view exactly as given.
        /// </summary>
        private string _Amount = string.Empty;
        public string Amount
        {
            get { return _Amount; }
            set
            {
                _Amount = value;
                OnPropertyChanged("Amount");
            }
        }

        private string _rate = string.Empty;
        public string Rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
                OnPropertyChanged("Rate");
            }
        }

        private string _Duration = string.Empty;
        public string Duration
        {
            get { return _Duration; }
            set
            {
                _Duration = value;
                OnPropertyChanged("Duration");
            }
        }

        private string _Comment = string.Empty;
        public string Comment
        {
            get { return _Comment; }
            set
            {
                _Comment = value;
                OnPropertyChanged("Comment");
            }
        }
        private string _SupportingDocumentName;
        public string SupportingDocumentName
        {
            get { return _SupportingDocumentName; }
            set
            {
                _SupportingDocumentName = value;
                OnPropertyChanged("SupportingDocumentName");
            }
        }

        private string _SupportingDocument;
        public string SupportingDocument
        {
            get { return _SupportingDocument; }
            set
            {
                _SupportingDocument = value;
                OnPropertyChanged("SupportingDocument");
            }
        }

        /// <summary>
        /// This spelling is used in both the member and its notification literal, and bindings in
        /// the view have to use the same spelling.
        /// </summary>
        private bool _IsSupportingDocuemnt;
        public bool IsSupportingDocuemnt
        {
            get { return _IsSupportingDocuemnt; }
            set
            {
                _IsSupportingDocuemnt = value;
                OnPropertyChanged("IsSupportingDocuemnt");
            }
        }

        /// <summary>
        /// The display text and the colours are kept apart from TransactionStatus. Setting the
        /// status does not update TransactionStatusDisplay or either colour.
        /// </summary>
        private string _TransactionStatusDisplay;
        public string TransactionStatusDisplay
        {
            get { return _TransactionStatusDisplay; }
            set
            {
                _TransactionStatusDisplay = value;
                OnPropertyChanged("TransactionStatusDisplay");
            }
        }

        private string _InstructionProcessingStatus;
        public string InstructionProcessingStatus
        {
            get { return _InstructionProcessingStatus; }
            set
            {
                _InstructionProcessingStatus = value;
                OnPropertyChanged("InstructionProcessingStatus");
            }
        }

        /// <summary>
        /// Colours are held as strings, and no conversion or validation happens in this class.
        /// </summary>
        private string _InstructionStatusColor;
        public string InstructionStatusColor
        {
            get { return _InstructionStatusColor; }
            set
            {
                _InstructionStatusColor = value;
                OnPropertyChanged("InstructionStatusColor");
            }
        }

        /// <summary>
        /// The doubled S appears in both the property and its notification literal. A binding to
        /// TransactionStatusColor would find nothing here.
        /// </summary>
        private string _TransactionSStatusColor;
        public string TransactionSStatusColor
        {
            get { return _TransactionSStatusColor; }
            set
            {
                _TransactionSStatusColor = value;
                OnPropertyChanged("TransactionSStatusColor");
            }
        }
    }

   
}
