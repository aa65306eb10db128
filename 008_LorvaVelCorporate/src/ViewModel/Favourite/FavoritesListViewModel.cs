/*
 * Holds bindable state for a favourites list screen: observable collections of FavoriteListModel
 * entries, the selected template, transfer and service, flags for the payment flow the list was
 * opened from, and top-up and merchant details. The constructor sets the navigation colour and
 * marks the screen as a main menu screen. SetColorForStatusBarOnBlur changes navigation colours by
 * platform, and RemoveFromBillInfo empties the merchant and amount fields. The other members,
 * apart from the read-only PhoneProviders, are properties that store a value and call
 * OnPropertyChanged on each set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
namespace LorvaVel.Corporate.ViewModel.Favourite
{
    public class FavoritesListViewModel : ViewModelBase
    {
        #region Variables

        /// <summary>
        /// The selection and search strings start null, while both collections and the parsed list
        /// start empty, so list bindings get an empty list at first.
        /// </summary>
        private string _SelectedTemplate;
        private string _searchValue;
        private bool _isNotFromOverSeas;
        private bool _isFromOverSeas;
        private bool _isFromEWallet;
        private bool _isFromETopUp;
        private bool _isFromCAB;
        private bool _isFromDomestic;
        private string _SelectedTransfer;
        private string _SelectedService;
        private ObservableCollection<FavoriteListModel> _FavoriteListDataSource = new ObservableCollection<FavoriteListModel>();
        private IList<BFDictionary<string, string>> _parsedResponse = new List<BFDictionary<string, string>>();
        private ObservableCollection<FavoriteListModel> _FavoriteListDataSourceTransfer = new ObservableCollection<FavoriteListModel>();
        /// <summary>
        /// The add-new button starts visible.
        /// </summary>
        private bool _IsAddNewButtonVisible = true;


        #endregion Variables
        public FavoritesListViewModel()
        {
            // Fixed hex colour for the navigation bar while this screen is shown;
            // SetColorForStatusBarOnBlur can replace it later.
            NavigationBackgroundColor = "#0a3b7d";
            IsMainMenuScreen = true;
        }

        /// <summary>
        /// On Android both NavigationBackgroundColor and NavigationCircleBackgroundColor are
        /// updated, on iOS only the background, and any other platform value changes neither.
        /// Called with no argument, color defaults to an empty string, and that empty string is
        /// what gets assigned on Android or iOS.
        /// </summary>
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
        #region Properties
        /// <summary>
        /// Replacing the collection raises a property change; adding or removing items is reported
        /// by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<FavoriteListModel> FavoriteListDataSource
        {
            get => _FavoriteListDataSource; set
            {
                _FavoriteListDataSource = value;
                OnPropertyChanged(nameof(FavoriteListDataSource));
            }
        }


        /// <summary>
        /// Assigning parsedResponse notifies, but changes made inside the existing list do not,
        /// since a List reports no changes.
        /// </summary>
        public IList<BFDictionary<string, string>> parsedResponse
        {
            get => _parsedResponse; set
            {
                _parsedResponse = value;
                OnPropertyChanged(nameof(parsedResponse));
            }
        }
        /// <summary>
        /// A second, separate collection; nothing here copies items between it and
        /// FavoriteListDataSource.
        /// </summary>
        public ObservableCollection<FavoriteListModel> FavoriteListDataSourceTransfer
        {
            get => _FavoriteListDataSourceTransfer; set
            {
                _FavoriteListDataSourceTransfer = value;
                OnPropertyChanged(nameof(FavoriteListDataSourceTransfer));
            }
        }

        public string SelectedTemplate
        {
            get => _SelectedTemplate; set
            {
                _SelectedTemplate = value;
                OnPropertyChanged(nameof(SelectedTemplate));
            }
        }
        public string searchValue
        {
            get => _searchValue; set
            {
                _searchValue = value;
                OnPropertyChanged(nameof(searchValue));
            }
        }

        /// <summary>
        /// IsNotFromOverSeas is not derived from IsFromOverSeas; the IsFrom flags are all set
        /// independently by callers.
        /// </summary>
        public bool IsNotFromOverSeas
        {
            get => _isNotFromOverSeas; set
            {
                _isNotFromOverSeas = value;
                OnPropertyChanged(nameof(IsNotFromOverSeas));
            }
        }
        public bool IsFromOverSeas
        {
            get => _isFromOverSeas; set
            {
                _isFromOverSeas = value;
                OnPropertyChanged(nameof(IsFromOverSeas));
            }
        }
        public bool IsFromEWallet
        {
            get => _isFromEWallet; set
            {
                _isFromEWallet = value;
                OnPropertyChanged(nameof(IsFromEWallet));
            }
        }

        /// <summary>
        /// IsFromTopUp is stored in the field _isFromETopUp.
        /// </summary>
        public bool IsFromTopUp
        {
            get => _isFromETopUp; set
            {
                _isFromETopUp = value;
                OnPropertyChanged(nameof(IsFromTopUp));
            }
        }

        public bool IsFromCAB
        {
            get => _isFromCAB; set
            {
                _isFromCAB = value;
                OnPropertyChanged(nameof(IsFromCAB));
            }
        }
        public bool IsFromDomestic
        {
            get => _isFromDomestic; set
            {
                _isFromDomestic = value;
                OnPropertyChanged(nameof(IsFromDomestic));
            }
        }

        public string SelectedTransfer
        {
            get => _SelectedTransfer; set
            {
                _SelectedTransfer = value;
                OnPropertyChanged(nameof(SelectedTransfer));
            }
        }
        public string SelectedService
        {
            get => _SelectedService; set
            {
                _SelectedService = value;
                OnPropertyChanged(nameof(SelectedService));
            }
        }
        public bool IsAddNewButtonVisible
        {
            get => _IsAddNewButtonVisible; set
            {
                _IsAddNewButtonVisible = value;
                OnPropertyChanged(nameof(IsAddNewButtonVisible));
            }
        }
        private string _fromPage;
        public string fromPage
        {
            get => _fromPage; set
            {
                _fromPage = value;
                OnPropertyChanged(nameof(fromPage));
            }
        }

        private string _FavType;
        public string FavType
        {
            get => _FavType; set
            {
                _FavType = value;
                OnPropertyChanged(nameof(FavType));
            }
        }

        private string _mode;
        public string Mode
        {
            get => _mode; set
            {
                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        private bool _stats;
        public bool stats
        {
            get => _stats; set
            {
                _stats = value;
                OnPropertyChanged(nameof(stats));
            }
        }
        private bool _fromOversea;
        /// <summary>
        /// fromOversea is another overseas flag, separate from IsFromOverSeas above; setting one
        /// leaves the other unchanged.
        /// </summary>
        public bool fromOversea
        {
            get => _fromOversea; set
            {
                _fromOversea = value;
                OnPropertyChanged(nameof(fromOversea));
            }
        }

        #region Topup
        string _PhoneNumberPrefix = string.Empty;
        /// <summary>
        /// TopupNumber starts as a new PropertyBase instance, so it is not null before the first
        /// assignment.
        /// </summary>
        PropertyBase _istopupNumber = new PropertyBase();
        string _merchantID = string.Empty;
        string _merchantcategory;
        string _prefix;

        //Additional Merchant Detailes
        string _predefinedAmount;
        string _merchantname;
        string _type;

        string _minnimumAmount;
        string _maximumAmount;

        IList<List<string>> _phoneProviders = new List<List<string>>();

        public string PhoneNumberPrefix
        {
            get => _PhoneNumberPrefix; set
            {
                _PhoneNumberPrefix = value;
                OnPropertyChanged(nameof(PhoneNumberPrefix));
            }
        }

        public PropertyBase TopupNumber
        {
            get => _istopupNumber; set
            {
                _istopupNumber = value;

                OnPropertyChanged(nameof(TopupNumber));
            }
        }

        /// <summary>Clears the bill details kept from the last payment template (FavoritesList, before payment templates are reloaded).</summary>
        public void RemoveFromBillInfo()
        {
            // The chained assignment sets MaximumAmount first and works leftward, so each of the
            // six properties raises its own notification; Type, PhoneNumberPrefix,
            // NumberPrefixLength and TopupNumber keep their values.
            MerchantCategory = MerchantName = MerchantID = PredefinedAmount = MinnimumAmount = MaximumAmount = string.Empty;
        }

        public string MerchantCategory
        {
            get => _merchantcategory; set
            {
                _merchantcategory = value;
                OnPropertyChanged(nameof(MerchantCategory));
            }
        }

        /// <summary>
        /// NumberPrefixLength is a string stored in _prefix; nothing here parses it as a number.
        /// </summary>
        public string NumberPrefixLength
        {
            get => _prefix; set
            {
                _prefix = value;
                OnPropertyChanged(nameof(NumberPrefixLength));
            }
        }

        public string PredefinedAmount
        {
            get => _predefinedAmount; set
            {
                _predefinedAmount = value;
                OnPropertyChanged(nameof(PredefinedAmount));
            }
        }

        public string MerchantName
        {
            get => _merchantname; set
            {
                _merchantname = value;
                OnPropertyChanged(nameof(MerchantName));
            }
        }

        public string Type
        {
            get => _type; set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        public string MerchantID
        {
            get => _merchantID; set
            {
                _merchantID = value;
                OnPropertyChanged(nameof(MerchantID));
            }
        }

        /// <summary>
        /// There is no setter, and the getter always returns the list created with the view model;
        /// callers fill or clear it in place, and no change notification is raised for that.
        /// </summary>
        public IList<List<string>> PhoneProviders
        {
            get => _phoneProviders;
        }


        #endregion
        /// <summary>
        /// MinnimumAmount and MaximumAmount sit outside the Topup region but are cleared with the
        /// merchant fields by RemoveFromBillInfo.
        /// </summary>
        public string MinnimumAmount
        {
            get => _minnimumAmount; set
            {
                _minnimumAmount = value;
                OnPropertyChanged(nameof(MinnimumAmount));
            }
        }

        public string MaximumAmount
        {
            get => _maximumAmount; set
            {
                _maximumAmount = value;
                OnPropertyChanged(nameof(MaximumAmount));
            }
        }
        /// <summary>
        /// Layout values start at 100 for the footer and 800 for the row; each setter notifies, so
        /// bound layouts update when they change.
        /// </summary>
        double _FooterHeight = 100;
        public double FooterHeight
        {
            get => _FooterHeight; set
            {
                _FooterHeight = value;
                OnPropertyChanged(nameof(FooterHeight));
            }
        }
        double _RowDefinition = 800;
        public double RowDefinition
        {
            get => _RowDefinition; set
            {
                _RowDefinition = value;
                OnPropertyChanged(nameof(RowDefinition));
            }
        }

        /// <summary>
        /// TemplateName also starts as a new PropertyBase instance, so it is not null before the
        /// first assignment.
        /// </summary>
        PropertyBase _templateName = new PropertyBase();
        public PropertyBase TemplateName
        {
            get => _templateName; set
            {
                _templateName = value;

                OnPropertyChanged(nameof(TemplateName));
            }
        }
        #endregion Properties
    }
}
