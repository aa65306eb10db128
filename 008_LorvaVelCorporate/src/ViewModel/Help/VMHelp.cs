/*
 * Holds the bindable state of a help screen that sets its header to the chat label and its
 * navigation bar colour when built. Promotion banners, banner height, a banner download flag and
 * the bank's contact phone, email, working days and working hours each sit in a backing field.
 * Each setter raises a change notification under the property's own name, so bound views refresh
 * when a value is replaced. Nothing here fills or checks these values: the strings start null and
 * the flag starts false.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;


namespace LorvaVel.Corporate.ViewModel.Help
{
    public class VMHelp : ViewModelBase
    {
        public VMHelp()
        {
            HeaderText = BankFlexResx.label_chat;
            NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// Starts as an empty collection, so a binding sees no banners rather than null. Items
        /// added to it are reported by the collection itself, while replacing it goes through the
        /// setter.
        /// </summary>
        private ObservableCollection<BannerModel> _itemCollectionOfPromotions = new ObservableCollection<BannerModel>();

        public ObservableCollection<BannerModel> ItemCollectionOfPromotions { get => _itemCollectionOfPromotions; set { _itemCollectionOfPromotions = value; OnPropertyChanged("ItemCollectionOfPromotions"); } }
        
        private int _bannerHeight;

        public int BannerHeight
        {
            get => _bannerHeight;
            set
            {
                _bannerHeight = value;
                OnPropertyChanged("BannerHeight");
            }
        }

        private bool _promotionalBannerToDownload;

        public bool PromotionalBannerToDownload
        {
            get => _promotionalBannerToDownload;
            set
            {
                _promotionalBannerToDownload = value;
                OnPropertyChanged("PromotionalBannerToDownload");
            }
        }

        private string _BankContactDetailPhone;
        public string BankContactDetailPhone
        {
            get => _BankContactDetailPhone;
            set
            {
                _BankContactDetailPhone = value;
                OnPropertyChanged("BankContactDetailPhone");
            }
        }
        private string _BankContactEmail;
        public string BankContactEmail
        {
            get => _BankContactEmail;
            set
            {
                _BankContactEmail = value;
                OnPropertyChanged("BankContactEmail");
            }
        }
        private string _BankWorkingDay;
        public string BankWorkingDay
        {
            get => _BankWorkingDay;
            set
            {
                _BankWorkingDay = value;
                OnPropertyChanged("BankWorkingDay");
            }
        }
        private string _BankWorkingHour;
        public string BankWorkingHour
        {
            get => _BankWorkingHour;
            set
            {
                _BankWorkingHour = value;
                OnPropertyChanged("BankWorkingHour");
            }
        }

    }
}
