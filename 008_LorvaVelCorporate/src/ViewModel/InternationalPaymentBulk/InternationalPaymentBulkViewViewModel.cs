/*
 * Holds the bindable state of a bulk international payment detail screen: many string and bool
 * properties that a page fills and binds to, plus the supporting-document, schedule and batch
 * lists it shows. Each setter stores the value and then raises a change notification under a
 * hard-coded name, so the view refreshes on every assignment, even when the value is unchanged.
 * The constructor sets the header text and wires EntryTappedCommand to ProcessKeyTapped, which is
 * the only behaviour beyond storage. BatchPaymentModel is a plain per-row record with no change
 * notification.
 */
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel.InternationalPaymentBulk
{
	public class InternationalPaymentBulkViewViewModel : ViewModelBase
    {
        public InternationalPaymentBulkViewViewModel() { 
            HeaderText =  BankFlexResx.INTERNATIONAL_PAYMENT_BULK;
            // Command<string> passes the command parameter set in the view to ProcessKeyTapped as
            // k.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
		/// <summary>
		/// The setter is private and only the constructor assigns it, so the view binds to one
		/// command instance for the life of the view model.
		/// </summary>
		public ICommand EntryTappedCommand { get; private set; }
		string _SearchKey;
		public string SearchKey
		{
			get { return _SearchKey; }
			set
			{
				_SearchKey = value;
				// The notification string must match the property name exactly. If the property is
				// renamed and this literal is not, bindings stop refreshing.
				OnPropertyChanged("SearchKey");
			}
		}


		Dictionary<string, string> _oiDB;
		/// <summary>
		/// Replacing the whole dictionary notifies the view. Adding or changing keys inside it does
		/// not, because Dictionary raises no change events.
		/// </summary>
		public Dictionary<string, string> oiDB
		{
			get { return _oiDB; }
			set
			{
				_oiDB = value;
				OnPropertyChanged("oiDB");
			}
		}
		/// <summary>
		/// Starts as an empty string, while the other string fields here start null, so
		/// TransactionDate never binds as null before it is first set.
		/// </summary>
		string _transactionDate = string.Empty;
		/// <summary>
		/// Naming is inverted in this group: the plain-named members are storage and the
		/// underscore-named ones are the public properties, so bindings must use _SupportingDocs,
		/// _scheduleData and _batchList.
		/// </summary>
		IList<BFDictionary<string, string>> SupportingDocs;
		BFDictionary<string, string> scheduleData;
		public IList<BFDictionary<string, string>> _SupportingDocs
		{
			set { SupportingDocs = value; OnPropertyChanged("_SupportingDocs"); }
			get { return SupportingDocs; }
		}
		public BFDictionary<string, string> _scheduleData
		{
			set { scheduleData = value; OnPropertyChanged("_scheduleData"); }
			get { return scheduleData; }
		}

		IList<BFDictionary<string, string>> batchList;
		/// <summary>
		/// Setting replaces the whole list and notifies. Later changes inside the list are not
		/// announced, because IList raises no events.
		/// </summary>
		public IList<BFDictionary<string, string>> _batchList
		{
			set { batchList = value; OnPropertyChanged("_batchList"); }
			get { return batchList; }
		}

		/// <summary>
		/// Runs when the view executes EntryTappedCommand with a key string. A null or empty key
		/// returns at once without touching the page.
		/// </summary>
		private async void ProcessKeyTapped(string k)
		{
			PopupDropDown dropDown;
			if (!string.IsNullOrEmpty(k))
			{
				dropDown = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
				switch (k)
				{
					case "ddlFrequency":
						break;
				}
			}
		}

		Dictionary<string, string> _transactionBundle;
		public Dictionary<string, string> TransactionBundle
		{
			get { return _transactionBundle; }
			set
			{
				_transactionBundle = value;
				OnPropertyChanged("TransactionBundle");
			}
		}

		string _redirectFrom;
		public string RedirectFrom
		{
			get { return _redirectFrom; }
			set
			{
				_redirectFrom = value;
				OnPropertyChanged("RedirectFrom");
			}
		}
		string _sourceAccount;
		public string SourceAccount
		{
			get { return _sourceAccount; }
			set
			{
				_sourceAccount = value;
				OnPropertyChanged("SourceAccount");
			}
		}
		string _MerchantImage;
		public string MerchantImage
		{
			get { return _MerchantImage; }
			set
			{
				_MerchantImage = value;
				OnPropertyChanged("MerchantImage");
			}
		}
		string _sourceAccountWithCurrency;
		public string SourceAccountWithCurrency
		{
			get { return _sourceAccountWithCurrency; }
			set
			{
				_sourceAccountWithCurrency = value;
				OnPropertyChanged("SourceAccountWithCurrency");
			}
		}
		string _sourceCurrency;
		public string SourceCurrency
		{
			get { return _sourceCurrency; }
			set
			{
				_sourceCurrency = value;
				OnPropertyChanged("SourceCurrency");
			}
		}
		string _equivalentAmount;
		public string EquivalentAmount
		{
			get { return _equivalentAmount; }
			set
			{
				_equivalentAmount = value;
				OnPropertyChanged("EquivalentAmount");
			}
		}
		/// <summary>
		/// Raw and display forms are separate properties: ReceiverAccountNumber and
		/// ReceiverAccountNumberToShow, AmountInNumber and AmountInNumberToShow, ReceivingAmount
		/// and ReceivingAmountToShow. Setting one leaves its pair unchanged, so callers set both.
		/// </summary>
		string _receiverAccountNumber;
		public string ReceiverAccountNumber
		{
			get { return _receiverAccountNumber; }
			set
			{
				_receiverAccountNumber = value;
				OnPropertyChanged("ReceiverAccountNumber");
			}
		}
		string _receiverAccountNumberToShow;
		public string ReceiverAccountNumberToShow
		{
			get { return _receiverAccountNumberToShow; }
			set
			{
				_receiverAccountNumberToShow = value;
				OnPropertyChanged("ReceiverAccountNumberToShow");
			}
		}
		/// <summary>
		/// Amounts are strings here; nothing in this class parses them or does arithmetic, so
		/// formatting happens before assignment.
		/// </summary>
		string _amountInNumber;
		public string AmountInNumber
		{
			get { return _amountInNumber; }
			set
			{
				_amountInNumber = value;
				OnPropertyChanged("AmountInNumber");
			}
		}
		string _amountInNumberToShow;
		public string AmountInNumberToShow
		{
			get { return _amountInNumberToShow; }
			set
			{
				_amountInNumberToShow = value;
				OnPropertyChanged("AmountInNumberToShow");
			}
		}
		string _transferPurpose;
		public string TransferPurpose
		{
			get { return _transferPurpose; }
			set
			{
				_transferPurpose = value;
				OnPropertyChanged("TransferPurpose");
			}
		}
		string _amountInWords;
		public string AmountInWords
		{
			get { return _amountInWords; }
			set
			{
				_amountInWords = value;
				OnPropertyChanged("AmountInWords");
			}
		}
		string _receivingAmount;
		public string ReceivingAmount
		{
			get { return _receivingAmount; }
			set
			{
				_receivingAmount = value;
				OnPropertyChanged("ReceivingAmount");
			}
		}
		string _receivingAmountToShow;
		public string ReceivingAmountToShow
		{
			get { return _receivingAmountToShow; }
			set
			{
				_receivingAmountToShow = value;
				OnPropertyChanged("ReceivingAmountToShow");
			}
		}
		string _whenToTransfer;
		public string WhenToTransfer
		{
			get { return _whenToTransfer; }
			set
			{
				_whenToTransfer = value;
				OnPropertyChanged("WhenToTransfer");
			}
		}
		string _exchangeRate;
		public string ExchangeRate
		{
			get { return _exchangeRate; }
			set
			{
				_exchangeRate = value;
				OnPropertyChanged("ExchangeRate");
			}
		}
		string _sendingAmount;
		public string SendingAmount
		{
			get { return _sendingAmount; }
			set
			{
				_sendingAmount = value;
				OnPropertyChanged("SendingAmount");
			}
		}
		string _transactionCurrency;
		public string TransactionCurrency
		{
			get { return _transactionCurrency; }
			set
			{
				_transactionCurrency = value;
				OnPropertyChanged("TransactionCurrency");
			}
		}
		string _transactionStatus;
		public string TransactionStatus
		{
			get { return _transactionStatus; }
			set
			{
				_transactionStatus = value;
				OnPropertyChanged("TransactionStatus");
			}
		}
		string _transferType;
		/// <summary>"Transfer later" for a scheduled payment (1319), else "Transfer now".</summary>
		public string TransferType
		{
			get { return _transferType; }
			set { _transferType = value; OnPropertyChanged("TransferType"); }
		}
		string _transferFrequency;
		/// <summary>The frequency of a recurring payment (1328).</summary>
		public string TransferFrequency
		{
			get { return _transferFrequency; }
			set { _transferFrequency = value; OnPropertyChanged("TransferFrequency"); }
		}
		public string TransactionDate
		{
			get { return _transactionDate; }
			set
			{
				_transactionDate = value;
				OnPropertyChanged("TransactionDate");
			}
		}
		/// <summary>
		/// The approve, revert and decline flags are independent of each other and of
		/// TransactionStatus; nothing here keeps them consistent, so the caller sets them together.
		/// </summary>
		bool _isApproveEnable;
		public bool  IsApproveEnable
		{
			get { return _isApproveEnable; }
			set
			{
				_isApproveEnable = value;
				OnPropertyChanged("IsApproveEnable");
			}
		}
		bool _isRevertEnable;
		public bool IsRevertEnable
		{
			get { return _isRevertEnable; }
			set
			{
				_isRevertEnable = value;
				OnPropertyChanged("IsRevertEnable");
			}
		}
		bool _isDeclineEnable;
		public bool IsDeclineEnable
		{
			get { return _isDeclineEnable; }
			set
			{
				_isDeclineEnable = value;
				OnPropertyChanged("IsDeclineEnable");
			}
		}
		string _BatchName;
		public string BatchName
		{
			get { return _BatchName; }
			set
			{
				_BatchName = value;
				OnPropertyChanged("BatchName");
			}
		}

		/// <summary>
		/// Not derived from ReferenceID. Assigning ReferenceID leaves this flag as it was, so both
		/// must be set together.
		/// </summary>
		bool _IsReferenceIDNotEmpty;
		public bool IsReferenceIDNotEmpty
		{
			get { return _IsReferenceIDNotEmpty; }
			set
			{
				_IsReferenceIDNotEmpty = value;
				OnPropertyChanged("IsReferenceIDNotEmpty");
			}
		}
		string _ReferenceID;
		public string ReferenceID
		{
			get { return _ReferenceID; }
			set
			{
				_ReferenceID = value;
				OnPropertyChanged("ReferenceID");
			}
		}
		string _StatementType;
		public string StatementType
		{
			get { return _StatementType; }
			set
			{
				_StatementType = value;
				OnPropertyChanged("StatementType");
			}
		}
		private string _reason;
		public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                OnPropertyChanged("Reason");
            }
        }

		string _SupportingDocumentName;
		public string SupportingDocumentName
		{
			get { return _SupportingDocumentName; }
			set
			{
				_SupportingDocumentName = value;
				OnPropertyChanged("SupportingDocumentName");
			}
		}

		string _SupportingDocument;
		public string SupportingDocument
		{
			get { return _SupportingDocument; }
			set
			{
				_SupportingDocument = value;
				OnPropertyChanged("SupportingDocument");
			}
		}
		bool _IsSupportingDocuemnt;
		/// <summary>
		/// Likewise set separately from SupportingDocument and SupportingDocumentName. The misspelt
		/// name is also the notification name that a binding must use.
		/// </summary>
		public bool IsSupportingDocuemnt
		{
			get { return _IsSupportingDocuemnt; }
			set
			{
				_IsSupportingDocuemnt = value;
				OnPropertyChanged("IsSupportingDocuemnt");
			}
		}
		string _TransactionStatusDisplay;
		public string TransactionStatusDisplay
		{
			get { return _TransactionStatusDisplay; }
			set
			{
				_TransactionStatusDisplay = value;
				OnPropertyChanged("TransactionStatusDisplay");
			}
		}
		string _InstructionProcessingStatus;
		public string InstructionProcessingStatus
		{
			get { return _InstructionProcessingStatus; }
			set
			{
				_InstructionProcessingStatus = value;
				OnPropertyChanged("InstructionProcessingStatus");
			}
		}
		string _InstructionStatusColor;
		/// <summary>
		/// Colours are held as strings, not Color values. TransactionSStatusColor keeps its doubled
		/// S in both the property name and the notification name.
		/// </summary>
		public string InstructionStatusColor
		{
			get { return _InstructionStatusColor; }
			set
			{
				_InstructionStatusColor = value;
				OnPropertyChanged("InstructionStatusColor");
			}
		}
		string _TransactionSStatusColor;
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

	/// <summary>
	/// One row of a bulk payment batch. It has auto-properties with no change notification, so a
	/// row edited after it is bound does not refresh in the view.
	/// </summary>
	public class BatchPaymentModel
    {
        public string BeneficiaryName { get; set; }
        public string BeneficiaryBank { get; set; }
        public string AccountNumber { get; set; }
        public string Email { get; set; }
        public string Remark { get; set; }
        public string Amount { get; set; }
        public string Narration { get; set; }
        public string IntermediaryCode { get; set; }
        public string WhoShallPay { get; set; }
        public string CountrySpecificField { get; set; }
        public string CountryCode { get; set; }
        public string BankCode { get; set; }
        public string BeneficiaryBankName { get; set; }
        public string BeneficiaryBankAddress { get; set; }
        public string BeneficiaryAddress { get; set; }
        public string ExchangeRate { get; set; }
        public string EquivalentAmount { get; set; }

        /// <summary>
        /// Both flags default to false and are set only by whoever builds the row.
        /// </summary>
        public bool isIndicativeExchangeRate { get; set; }

        public bool isEquiAmount { get; set; }

    }


}
