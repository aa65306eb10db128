using System.Collections.Generic;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

#if ANDROID
using Android.Graphics.Drawables;
using Android.Graphics;
using Application = Microsoft.Maui.Controls.Application;
#elif IOS
using CoreGraphics;
#endif


#if WINDOWS
using Microsoft.Maui.Controls.Shapes;
#elif MACCATALYST || IOS
using PropertyAlertmgr = LorvaVel.Corporate.PropertyAlertManager;
#endif

using System.Dynamic;
using Microsoft.Maui;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;
using System.Windows;

using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.UserControls;

using Microsoft.Maui.Controls.Internals;

namespace LorvaVel.Corporate.ViewModel.ChequeBook
{
    #region Request Cheque Book 

    public class RequestChequeBookViewViewModel : ViewModelBase
    {
        private Dictionary<string, string> _transactionBundle;
        private string _redirectFrom;
        private string _SelectAccountNumber;
        private string _SelectAccountCurrency;
        private string _NoOfCheques;
        private string _DeliveryOption;
        private string _TypeOfChequebook;
        private string _transactionCurrency;
        private string _transactionStatus;
        private string _transactionDate = string.Empty;

        private bool _isApproveEnable;
        private bool _isRevertEnable;
        private bool _isDeclineEnable;


        string _TransactionStatusDisplay;
        string _InstructionProcessingStatus;

        string _InstructionStatusColor;
        string _TransactionSStatusColor;

        public RequestChequeBookViewViewModel()
        {
            HeaderText = DraraRiaResx.label_cheque_book_request;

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


   
    }
    #endregion
}
