using System;
using System.Collections.Generic;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
#if ANDROID
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.Maui.Controls.Maps;
#endif
using Microsoft.Maui.Controls;
using System.Windows;
using System.Dynamic;
using LorvaVel.Corporate.Models;
using System.Windows.Input;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;

namespace LorvaVel.Corporate.ViewModel.DomesticPaymentBulk
{
    #region Transaction Single
    public class DomesticPaymentBulkViewViewModel : ViewModelBase
    {

        public ICommand EntryTappedCommand { get; private set; }
        private string _SearchKey;

        private Dictionary<string, string> _oiDB;

        private IList<BFDictionary<string, string>> SupportingDocs;
        private BFDictionary<string, string> scheduleData;
        private IList<BFDictionary<string, string>> batchList;
        private Dictionary<string, string> _transactionBundle;
        private string _redirectFrom;
        private string _sourceAccount;
        private string _MerchantImage;
        private string _sourceAccountWithCurrency;
        private string _sourceCurrency;
        private string _receiverAccountNumber;
        private string _receiverAccountNumberToShow;
        private string _amountInNumber;
        private string _amountInNumberToShow;
        private string _transferPurpose;
        private string _amountInWords;
        private string _receivingAmount;
        private string _receivingAmountToShow;
        private string _whenToTransfer;
        private string _exchangeRate;
        private string _sendingAmount;
        private string _transactionCurrency;
        private string _transactionStatus;
        private string _transactionDate = string.Empty;

        private bool _isApproveEnable;
        private bool _isRevertEnable;
        private bool _isDeclineEnable;
        private string _BatchName;

        private bool _IsReferenceIDNotEmpty;
        private string _ReferenceID;
        private string _StatementType;
        private string _reason;

        string _SupportingDocumentName;
        string _SupportingDocument;
        bool _IsSupportingDocuemnt;

        string _TransactionStatusDisplay;
        string _InstructionProcessingStatus;

        string _InstructionStatusColor;
        string _TransactionSStatusColor;

        public DomesticPaymentBulkViewViewModel()
        {
            HeaderText = DraraRiaResx.DOMESTIC_PAYMENT_BULK;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);

        }

        public string SearchKey
        {
            get
            {
                return _SearchKey;
            }
            set
            {
                _SearchKey = value;
                OnPropertyChanged("SearchKey");
            }
        }

        public Dictionary<string, string> oiDB
        {
            get
            {
                return _oiDB;
            }
            set
            {
                _oiDB = value;
        
       
                OnPropertyChanged("oiDB");
            }
        }

        public IList<BFDictionary<string, string>> _SupportingDocs
        {
            get
            {
                return SupportingDocs;
            }
            set
            {
                SupportingDocs = value;


                OnPropertyChanged("_SupportingDocs");
            }
        }

        public BFDictionary<string, string> _scheduleData
        {
            get
            {
                return scheduleData;
            }
            set
            {
                scheduleData = value;


                OnPropertyChanged("_scheduleData");
            }
        }

        public IList<BFDictionary<string, string>> _batchList
        {
            get
            {
                return batchList;
            }
            set
            {
                batchList = value;


                OnPropertyChanged("_batchList");
            }
        }


        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                PopupDropDown popup = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");

                switch (k)
                {
                    case "ddlFrequency":
                        break;
                }
            }
        }

      




        public Dictionary<string, string> TransactionBundle
        {
            get
            {
                return _transactionBundle;
            }
            set
            {
                _transactionBundle = value;
                OnPropertyChanged("TransactionBundle");
            }
        }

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

        public string SourceAccount
        {
            get
            {
                return _sourceAccount;
            }
            set
            {
                _sourceAccount = value;
                OnPropertyChanged("SourceAccount");
            }
        }
        public string MerchantImage
        {
            get
            {
                return _MerchantImage;
            }
            set
            {
                _MerchantImage = value;
                OnPropertyChanged("MerchantImage");
            }
        }
        public string SourceAccountWithCurrency
        {
            get
            {
                return _sourceAccountWithCurrency;
            }
            set
            {
                _sourceAccountWithCurrency = value;
                OnPropertyChanged("SourceAccountWithCurrency");
            }
        }
        public string SourceCurrency
        {
            get
            {
                return _sourceCurrency;
            }
            set
            {
                _sourceCurrency = value;
                OnPropertyChanged("SourceCurrency");
            }
        }

        public string ReceiverAccountNumber
        {
            get
            {
                return _receiverAccountNumber;
            }
            set
            {
                _receiverAccountNumber = value;
                OnPropertyChanged("ReceiverAccountNumber");
            }
        }
        public string ReceiverAccountNumberToShow
        {
            get
            {
                return _receiverAccountNumberToShow;
            }
            set
            {
                _receiverAccountNumberToShow = value;
                OnPropertyChanged("ReceiverAccountNumberToShow");
            }
        }

        public string AmountInNumber
        {
            get
            {
                return _amountInNumber;
            }
            set
            {
                _amountInNumber = value;
                OnPropertyChanged("AmountInNumber");
            }
        }
        public string AmountInNumberToShow
        {
            get
            {
                return _amountInNumberToShow;
            }
            set
            {
                _amountInNumberToShow = value;
                OnPropertyChanged("AmountInNumberToShow");
            }
        }
        public string TransferPurpose
        {
            get
            {
                return _transferPurpose;
            }
            set
            {
                _transferPurpose = value;
                OnPropertyChanged("TransferPurpose");
            }
        }
        public string AmountInWords
        {
            get
            {
                return _amountInWords;
            }
            set
            {
                _amountInWords = value;
                OnPropertyChanged("AmountInWords");
            }
        }

        public string ReceivingAmount
        {
            get
            {
                return _receivingAmount;
            }
            set
            {
                _receivingAmount = value;
                OnPropertyChanged("ReceivingAmount");
            }
        }

        public string ReceivingAmountToShow
        {
            get
            {
                return _receivingAmountToShow;
            }
            set
            {
                _receivingAmountToShow = value;
                OnPropertyChanged("ReceivingAmountToShow");
            }
        }
        public string WhenToTransfer
        {
            get
            {
                return _whenToTransfer;
            }
            set
            {
                _whenToTransfer = value;
                OnPropertyChanged("WhenToTransfer");
            }
        }
        public string ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        public string SendingAmount
        {
            get
            {
                return _sendingAmount;
            }
            set
            {
                _sendingAmount = value;
                OnPropertyChanged("SendingAmount");
            }
        }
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



        public bool IsApproveEnable
        {
            get
            {
                return _isApproveEnable;
            }
            set
            {
                _isApproveEnable = value;
                OnPropertyChanged("IsApproveEnable");
            }
        }
        public bool IsRevertEnable
        {
            get
            {
                return _isRevertEnable;
            }
            set
            {
                _isRevertEnable = value;
                OnPropertyChanged("IsRevertEnable");
            }
        }
        public bool IsDeclineEnable
        {
            get
            {
                return _isDeclineEnable;
            }
            set
            {
                _isDeclineEnable = value;
                OnPropertyChanged("IsDeclineEnable");
            }
        }

        public string BatchName
        {
            get
            {
                return _BatchName;
            }
            set
            {
                _BatchName = value;
                OnPropertyChanged("BatchName");
            }
        }



        public bool IsReferenceIDNotEmpty
        {
            get
            {
                return _IsReferenceIDNotEmpty;
            }
            set
            {
                _IsReferenceIDNotEmpty = value;
                OnPropertyChanged("IsReferenceIDNotEmpty");
            }
        }
        public string ReferenceID
        {
            get
            {
                return _ReferenceID;
            }
            set
            {
                _ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }
        public string StatementType
        {
            get
            {
                return _StatementType;
            }
            set
            {
                _StatementType = value;
                OnPropertyChanged("StatementType");
            }
        }
        public string Reason
        {
            get
            {
                return _reason;
            }
            set
            {
                _reason = value;
                OnPropertyChanged("Reason");
            }
        }


        public string SupportingDocumentName
        {
            get
            {
                return _SupportingDocumentName;
            }
            set
            {
                _SupportingDocumentName = value;
                OnPropertyChanged("SupportingDocumentName");
            }
        }

        public string SupportingDocument
        {
            get
            {
                return _SupportingDocument;
            }
            set
            {
                _SupportingDocument = value;
                OnPropertyChanged("SupportingDocument");
            }
        }

        public bool IsSupportingDocuemnt
        {
            get
            {
                return _IsSupportingDocuemnt;
            }
            set
            {
                _IsSupportingDocuemnt = value;
                OnPropertyChanged("IsSupportingDocuemnt");
            }
        }

        public string TransactionStatusDisplay
        {
            get
            {
                return _TransactionStatusDisplay;
            }
            set
            {
                _TransactionStatusDisplay = value;
                OnPropertyChanged("TransactionStatusDisplay");
            }
        }


        public string InstructionProcessingStatus
        {
            get
            {
                return _InstructionProcessingStatus;
            }
            set
            {
                _InstructionProcessingStatus = value;
                OnPropertyChanged("InstructionProcessingStatus");
            }
        }
      
        public string InstructionStatusColor
        {
            get
            {
                return _InstructionStatusColor;
            }
            set
            {
                _InstructionStatusColor = value;
                OnPropertyChanged("InstructionStatusColor");
            }
        }

        public string TransactionSStatusColor
        {
            get
            {
                return _TransactionSStatusColor;
            }
            set
            {
                _TransactionSStatusColor = value;
                OnPropertyChanged("TransactionSStatusColor");
            }
        }

        string _transferType;
        /// <summary>Now or later (the instruction's 1319).</summary>
        public string TransferType
        {
            get => _transferType;
            set
            {
                _transferType = value;
                OnPropertyChanged(nameof(TransferType));
            }
        }
        /// <summary>The recurring frequency chosen on a scheduled batch (its IsNotValid marks an empty choice).</summary>
        public PropertyBase Frequency { get; set; } = new PropertyBase();
        /// <summary>The frequency text (1328) of the batch shown.</summary>
        public string TransferFrequency { get; set; }
        /// <summary>The schedule being changed.</summary>
        public BFDictionary<string, string> SchedulePaymentMap { get; set; }
        /// <summary>True while an OTP is being asked for.</summary>
        public bool IsOtpGenerating { get; set; }
    }

    public class BatchPaymentModel
    {
        public string BeneficiaryName { get; set; }
        public string BeneficiaryBank { get; set; }
        public string AccountNumber { get; set; }
        public string Email { get; set; }
        public string Remark { get; set; }
        public string Amount { get; set; }
        public string Narration { get; set; }

        public string ExchangeRate { get; set; }

        public string EquivalentAmount { get; set; }

        public bool isIndicativeExchangeRate { get; set; }

        public bool isEquiAmount { get; set; }


    }

    #endregion
}
