using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System;
using System.Dynamic;
using System.Windows;
using Microsoft.Maui;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Controls.Maps;
using System.Windows.Input;
using LorvaVel.Corporate;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.ApplicationModel;

#if MACCATALYST || IOS
using PropertyAlertmgr = LorvaVel.Corporate.PropertyAlertManager;
#endif

namespace LorvaVel.Corporate.ViewModel.Cards
{
    public class PhysicalCardsViewModel:  ViewModelBase
    {
        public ICommand EntryTappedCommand { get; private set; }
        private bool _IsShowCvv;
        private bool _isPhysicalVisibleCard;

        /// <summary>Which card the carousel shows: set by the page, handed on as parameter "202".</summary>
        public bool isPhysicalCard { get; set; }
        private bool _isSlider = true;
        private bool _isVirtual = true;
        private string _DailyLimitPhysicalCard;
        private string _DailyLimit;
        private double _amount;

        private PropertyBase _ReceiverAccount = new PropertyBase();
        private bool _isDisplayAccountDetails;

        public PhysicalCardsViewModel()
        {
            HeaderText = DraraRiaResx.label_cards;
            _isPhysicalVisibleCard = isPhysicalCard;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            NavigationBackgroundColor = "#0a3b7d";
            IsMainMenuScreen = true;
        }
      
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                switch (k)
                {
                    case "txtDebitAmount":
                        {
                            EntryItemAmount TextBoxFrame = ContentPage.FindByName<EntryItemAmount>(k);
                            CustomEntry ce = TextBoxFrame.FindByName<CustomEntry>("customAmount");
                            if (ce != null)
                            {
                                ce.IsVisible = true;
                                Border border = ce.Parent.Parent.Parent.Parent as Border;
                                Label label = (Label)(ce.Parent.Parent as StackLayout).Children[0];
                                border.Stroke = (Brush)(Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                                MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        ce.Focus();
                                    });
                            }
                            break;
                        }
                }
                
            }
        }


        public bool IsShowCvv
        {
            get
            {
                return _IsShowCvv;
            }
            set
            {
                _IsShowCvv = value;
                OnPropertyChanged("IsShowCvv");
            }
        }

        public bool isPhysicalVisibleCard
        {
            get
            {
                return _isPhysicalVisibleCard;
            }
            set
            {
                _isPhysicalVisibleCard = value;
                OnPropertyChanged("isPhysicalVisibleCard");
            }
        }

        public bool IsSlider
        {
            get
            {
                return _isSlider;
            }
            set
            {
                _isSlider = value;
                OnPropertyChanged("IsSlider");
            }
        }
        public bool IsVirtual
        {
            get
            {
                return _isVirtual;
            }
            set
            {
                _isVirtual = value;
                OnPropertyChanged("IsVirtual");
            }
        }


        public string DailyLimitPhysicalCard
        {
            get
            {
                return _DailyLimitPhysicalCard;
            }
            set
            {
                _DailyLimitPhysicalCard = value;
                OnPropertyChanged("DailyLimitPhysicalCard");
            }
        }

        public string DailyLimit
        {
            get
            {
                return _DailyLimit;
            }
            set
            {
                _DailyLimit = value;
                OnPropertyChanged("DailyLimit");
            }
        }
        public double Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        public PropertyBase ReceiverAccount
        {
            get
            {
                return _ReceiverAccount;
            }
            set
            {
                _ReceiverAccount = value;
                OnPropertyChanged("ReceiverAccount");
            }
        }

        public bool isDisplayAccountDetails
        {
            get
            {
                return _isDisplayAccountDetails;
            }
            set
            {
                _isDisplayAccountDetails = value;
                OnPropertyChanged("isDisplayAccountDetails");
            }
        }

        public class TransactionsClass
        {
            private string _type = string.Empty;

            private string _date = string.Empty;

            private string _amount = string.Empty;

            private string _currency = string.Empty;

            private System.Collections.Generic.List<TransactionsClass> _TransactionlList = new
            System.Collections.Generic.List<TransactionsClass>();
            public string Type
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }

            public string Date
            {
                get
                {
                    return _date;
                }
                set
                {
                    _date = value;
                }
            }

            public string Amount
            {
                get
                {
                    return _amount;
                }
                set
                {
                    _amount = value;
                }
            }

            public string Currency
            {
                get
                {
                    return _currency;
                }
                set
                {
                    _currency = value;
                }
            }
            public System.Collections.Generic.List<TransactionsClass> TransactionList
            {
                get
                {
                    return _TransactionlList;
                }
            }
        }
    }
}
