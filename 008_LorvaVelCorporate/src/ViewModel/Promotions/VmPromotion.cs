/*
 * View-model state for a promotions list screen: a collection of BannerModel items, a banner
 * height, a download flag and a list of BFDictionary entries. Each setter stores the value and
 * raises OnPropertyChanged with its own property name. It does this without comparing old and new
 * values. The constructor sets the inherited header text and navigation background colour.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Promotions
{
    public class VmPromotion : ViewModelBase
    {
        #region  constructors

        public VmPromotion()
        {
            HeaderText = DraraRiaResx.label_promotions;
            NavigationBackgroundColor = "#0a3b7d";

        }

        #endregion
        /// <summary>
        /// Starts as an empty collection, not null. Item-level changes come from the collection's
        /// own events; only replacing it raises this property's notification.
        /// </summary>
        ObservableCollection<BannerModel> _itemCollectionOfPromotions = new ObservableCollection<BannerModel>();
        public ObservableCollection<BannerModel> ItemCollectionOfPromotions
        {
            get { return _itemCollectionOfPromotions; }
            set
            {
                _itemCollectionOfPromotions = value;
                OnPropertyChanged(nameof(ItemCollectionOfPromotions));
            }

        }
        private int _bannerHeight;
        public int BannerHeight
        {
            get => _bannerHeight;
            set
            {
                _bannerHeight = value;
                OnPropertyChanged(nameof(BannerHeight));
            }
        }

        private bool _promotionalBannerToDownload;
        public bool PromotionalBannerToDownload
        {
            get => _promotionalBannerToDownload;
            set
            {
                _promotionalBannerToDownload = value;
                OnPropertyChanged(nameof(PromotionalBannerToDownload));
            }
        }

        /// <summary>
        /// Starts as an empty List, so reads before any assignment see zero entries rather than
        /// null.
        /// </summary>
        private IList<BFDictionary<string, string>> _parsedresponse = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> parsedresponse
        {
            get => _parsedresponse;
            set
            {
                _parsedresponse = value;
                OnPropertyChanged(nameof(parsedresponse));
            }
        }
    }
}
