using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using PropertyChanged;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;


#if ANDROID
using Android.Graphics;
#elif IOS
using UIKit;
using LorvaVel.Corporate.Platforms.iOS;
#endif

namespace LorvaVel.Corporate.ViewModel.Schedule
{
    public class ScheduleViewModel : ViewModelBase
    {
        private IList<BFDictionary<string, string>> _ParsedResponseB;
        private IList<BFDictionary<string, string>> _AllScheduleInstructionsBundle = new List<BFDictionary<string, string>>();
        public ObservableCollection<ScheduledIntructionModel> _ScheduledIntructionList = new ObservableCollection<ScheduledIntructionModel>();
        private bool _isAllStatusInstruction;
        private bool _IsScheduledInstructionResultEmpty;
        private string _ErrorMessage;
        private string _SelectedPaymentType = "ALL";
        private string _SelectedAllStatus = "ALL";
        private PropertyBase _PaymentType = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _PaymentTypeItemSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _PaymentTypeItemSelected = new PopupDropDownModel();
        private PropertyBase _AllStatus = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _AllStatusItemSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _AllStatusItemSelected = new PopupDropDownModel();
        private ScheduledIntructionModel _SelectedScheduleItem;
        private BFDictionary<string, string> _PaymentMap = new BFDictionary<string, string>();
        public ICommand EntryTappedCommand { get; private set; }
        private string _Message = string.Empty;
        private string _MessageDescription = string.Empty;
        private bool _IsEditTapped;


        public ScheduleViewModel()
        {
            HeaderText = BankFlexResx.lbl_schedule;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
            IsMainMenuScreen = true;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        void ProcessKeyTapped(string k)
        {

            var ppt = ContentPage.FindByName<PopupDropDown>("PopupPaymentType");
            var pas = ContentPage.FindByName<PopupDropDown>("PopupAllStatus");

            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlPaymentType")
                {

                    var d = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => { ce.Focus(); });
                    }
                    if (ppt != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var imgB = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ppt.ImgBAr = imgB;
                            ppt.IsVisible = true;
                            ppt.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
              
                else if (k == "ddlAllStatus")
                {
                    var d = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => { ce.Focus(); });
                    }
                    if (pas != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var imgB = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pas.ImgBAr = imgB;
                            pas.IsVisible = true;
                            pas.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else 
                {
                    ResetPopups();
                }
            }
        }
        public void ResetPopups() 
        {
            IsPopUpDropDownOpen = false;
            var ppt = ContentPage.FindByName<PopupDropDown>("PopupPaymentType");
            var pas = ContentPage.FindByName<PopupDropDown>("PopupAllStatus");

            if (ppt != null)
            {
                ppt.IsVisible = false;
            }
            if (pas != null)
            {
                pas.IsVisible = false;
            }

        }
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get
            {
                return _ParsedResponseB;
            }
            set
            {
                _ParsedResponseB = value;
                OnPropertyChanged("ParsedResponse");
            }
        }
        public IList<BFDictionary<string, string>> AllScheduleInstructionsBundle
        {
            get
            {
                return _AllScheduleInstructionsBundle;
            }
            set
            {
                _AllScheduleInstructionsBundle = value;
                OnPropertyChanged("AllScheduleInstructionsBundle");
            }
        }
        public ObservableCollection<ScheduledIntructionModel> ScheduledIntructionList
        {
            get
            {
                return _ScheduledIntructionList;
            }
            set
            {
                _ScheduledIntructionList = value;
                OnPropertyChanged("ScheduledIntructionList");
            }
        }
        public bool IsAllStatusInstruction
        {
            get { return _isAllStatusInstruction; }
            set
            {
                _isAllStatusInstruction = value;
                OnPropertyChanged("IsAllStatusInstruction");
            }
        }
        public bool IsScheduledInstructionResultEmpty
        {
            get { return _IsScheduledInstructionResultEmpty; }
            set
            {
                _IsScheduledInstructionResultEmpty = value;
                OnPropertyChanged("IsScheduledInstructionResultEmpty");
            }
        }
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set
            {
                _ErrorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }
        public string SelectedPaymentType
        {
            get { return _SelectedPaymentType; }
            set
            {
                _SelectedPaymentType = value;
                OnPropertyChanged("SelectedPaymentType");
            }
        }
        public string SelectedAllStatus
        {
            get { return _SelectedAllStatus; }
            set
            {
                _SelectedAllStatus = value;
                OnPropertyChanged("SelectedAllStatus");
            }
        }
        public PropertyBase PaymentType
        {
            get
            {
                return _PaymentType;
            }
            set
            {
                _PaymentType = value;
                OnPropertyChanged("PaymentType");
            }
        }
        public ObservableCollection<PopupDropDownModel> PaymentTypeItemSource
        {
            get
            {
                return _PaymentTypeItemSource;
            }
            set
            {
                _PaymentTypeItemSource = value;
                OnPropertyChanged("PaymentTypeItemSource");
            }
        }
        public PopupDropDownModel PaymentTypeItemSelected
        {
            get
            {
                return _PaymentTypeItemSelected;
            }
            set
            {
                _PaymentTypeItemSelected = value;
                UpdatePaymentTypeSelectedItemList(value);
                PaymentType.Value = value?.OptionText;
                OnPropertyChanged("PaymentTypeItemSelected");
            }
        }

        private void UpdatePaymentTypeSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null
                     && PaymentTypeItemSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var collection = new ObservableCollection<PopupDropDownModel>(PaymentTypeItemSource);
                foreach (var c in collection)
                {
                    c.IsVisible = ci.OptionValue.Equals(c.OptionValue);
                }
                PaymentTypeItemSource = collection;
            }
        }
        public PropertyBase AllStatus
        {
            get
            {
                return _AllStatus;
            }
            set
            {
                _AllStatus = value;
                OnPropertyChanged("AllStatus");
            }
        }
        public ObservableCollection<PopupDropDownModel> AllStatusItemSource
        {
            get
            {
                return _AllStatusItemSource;
            }
            set
            {
                _AllStatusItemSource = value;
                OnPropertyChanged("AllStatusItemSource");
            }
        }
        public PopupDropDownModel AllStatusItemSelected
        {
            get
            {
                return _AllStatusItemSelected;
            }
            set
            {
                _AllStatusItemSelected = value;
                UpdateAllStatusSelectedItemList(value);
                AllStatus.Value = value?.OptionText;
                OnPropertyChanged("AllStatusItemSelected");
            }
        }
        private void UpdateAllStatusSelectedItemList(PopupDropDownModel ci)
        {
            if (ci != null
                    && AllStatusItemSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                var collection = new ObservableCollection<PopupDropDownModel>(AllStatusItemSource);
                foreach (var c in collection)
                {
                    c.IsVisible = ci.OptionValue.Equals(c.OptionValue);
                }
                AllStatusItemSource = collection;
            }
        }

        public ScheduledIntructionModel SelectedScheduleItem
        {
            get { return _SelectedScheduleItem; }
            set
            {
                _SelectedScheduleItem = value;
                OnPropertyChanged("SelectedScheduleItem");
            }
        }
        public void SetColorForStatusBarOnBlur(string color = "")
        {
            if (AppUtility.CurrentDevicePlatform == "Android")
            {
                NavigationBackgroundColor = color;
                NavigationCircleBackgroundColor = color;
            }
            else if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                NavigationBackgroundColor = color;
            }
        }

        public BFDictionary<string, string> PaymentMap
        {
            get
            {
                return _PaymentMap;
            }
            set
            {
                _PaymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }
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
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
                OnPropertyChanged("Message");
            }
        }
        public string MessageDescription
        {
            get
            {
                return _MessageDescription;
            }
            set
            {
                _MessageDescription = value;
                OnPropertyChanged("MessageDescription");
            }
        }

    }

    public class ScheduledIntructionModel : INotifyPropertyChanged
    {
        public string AdhocInstructionId { get; set; }
        public string InstructionId { get; set; }
        public string SelectedMenu { get; set; }
        public string InstructionType { get; set; }
        public string PaymentType { get; set; }
        public string DisplayTo { get; set; }
        public string NextPaymentDate { get; set; }
        public bool IsNextPaymentVisible { get; set; }
        public string Status { get; set; }
        public string Frequency { get; set; }
        public string Remarks { get; set; }
        public string TransactionCurrency { get; set; }
        public string TransactionAmount { get; set; }
        public string TransactionSStatusColor { get; set; }
        public bool CouldCancelled { get; set; }
        public bool IsRecurring { get; set; }
        public bool CouldEdited { get; set; }
        public bool IsThreeDotVisible { get; set; }
        public string TransactionAmountDisplay { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
