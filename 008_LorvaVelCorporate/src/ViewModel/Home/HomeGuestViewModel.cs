/*
 * Holds the guest home screen's bindable state: a menu of image tiles kept both as an observable
 * collection and as a plain list, the selected tile, promotion banners with their height and
 * download flag, and a raw parsed response. Every property except ParsedResponse raises a change
 * notification under its own name when it is replaced. AlertsAllowed checks the page tied to the
 * view model, and NavigateTo pushes a page onto the app shell's navigation stack and returns that
 * push's task.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ViewModel.Home
{

    public class HomeGuestViewModel : ViewModelBase
    {
        private int _bannerHeight;
        private bool _promotionalBannerToDownload;
        /// <summary>
        /// Both menu stores start empty, not null, and filling one does not fill the other.
        /// </summary>
        private ObservableCollection<BoxImageModel> _itemCollectionOfMenu = new ObservableCollection<BoxImageModel>();
        private List<BoxImageModel> _ListItemCollectionOfMenu = new List<BoxImageModel>();
        /// <summary>
        /// The selection starts as a new, empty BoxImageModel rather than null.
        /// </summary>
        private BoxImageModel _itemCollectionOfMenuSelected = new BoxImageModel();

        public HomeGuestViewModel()
        {
        }

        public ObservableCollection<BoxImageModel> ItemCollectionOfMenu { get => _itemCollectionOfMenu; set { _itemCollectionOfMenu = value; OnPropertyChanged("ItemCollectionOfMenu"); } }

        /// <summary>
        /// No change notification, so replacing it does not refresh bindings.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }

        public List<BoxImageModel> ListItemCollectionOfMenu { get => _ListItemCollectionOfMenu; set { _ListItemCollectionOfMenu = value; OnPropertyChanged("ListItemCollectionOfMenu"); } }
        public BoxImageModel ItemCollectionOfMenuSelected { get => _itemCollectionOfMenuSelected; set { _itemCollectionOfMenuSelected = value; OnPropertyChanged("ItemCollectionOfMenuSelected"); } }

        public int BannerHeight
        {
            get => _bannerHeight;
            set
            {
                _bannerHeight = value;
                OnPropertyChanged("BannerHeight");
            }
        }

        /// <summary>
        /// Promotions are an observable collection, so adding banners notifies bindings without
        /// replacing the property.
        /// </summary>
        private ObservableCollection<BannerModel> _itemCollectionOfPromotions = new ObservableCollection<BannerModel>();

        public ObservableCollection<BannerModel> ItemCollectionOfPromotions { get => _itemCollectionOfPromotions; set { _itemCollectionOfPromotions = value; OnPropertyChanged("ItemCollectionOfPromotions"); } }

        public bool PromotionalBannerToDownload
        {
            get => _promotionalBannerToDownload;
            set
            {
                _promotionalBannerToDownload = value;
                OnPropertyChanged("PromotionalBannerToDownload");
            }
        }
        /// <summary>Alerts may be shown while the guest home is on screen (or no page is tied to the view model).</summary>
        public bool AlertsAllowed() => ContentPage == null || ContentPage.IsVisible;

        /// <summary>Opens the page over the guest home.</summary>
        public Task NavigateTo(ContentPage page) => AppUtility.AppShell.Navigation.PushAsync(page);
    }
}
