/*
 * View-model state for a promotion detail screen: a collection of BannerModel items, the banner's
 * header and detail text, its image source and a boolean flag. Each property setter stores the new
 * value and then raises OnPropertyChanged with the property's own name, so bound views refresh. No
 * setter compares old and new values first, so assigning an equal value still raises a
 * notification. The constructor sets the inherited header text and navigation background colour.
 * The class has no other logic.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Promotions
{
    public class VMPromotionDetails : ViewModelBase
    {

        #region constructor

        /// <summary>
        /// Both values are assigned to members inherited from ViewModelBase. They are set once,
        /// when the object is built.
        /// </summary>
        public VMPromotionDetails()
        {
            HeaderText = DraraRiaResx.label_promo_dtls;
            NavigationBackgroundColor = "#0a3b7d";
        }

        #endregion
        /// <summary>
        /// The collection starts empty rather than null, so a binding can enumerate it before any
        /// assignment. Replacing it raises a property change; adding to it raises only the
        /// collection's own change events.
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

        private string _bannerHeaderText = string.Empty;
        public string BannerHeaderText
        {
            get => _bannerHeaderText;
            set
            {
                _bannerHeaderText = value;
                OnPropertyChanged(nameof(BannerHeaderText));
            }
        }

        private string _bannerDetailText = string.Empty;
        public string BannerDetailText
        {
            get => _bannerDetailText;
            set
            {
                _bannerDetailText = value;
                OnPropertyChanged(nameof(BannerDetailText));
            }
        }

        /// <summary>
        /// The image source stays null until something assigns it.
        /// </summary>
        private ImageSource _bannerImageSource;

        public ImageSource BannerImageSource
        {
            get { return _bannerImageSource; }
            set
            {
                _bannerImageSource = value;
                OnPropertyChanged(nameof(BannerImageSource));
            }
        }

        bool _iPhone11Model;
        public bool iPhone11Model
        {
            get { return _iPhone11Model; }
            set
            {
                _iPhone11Model = value;
                OnPropertyChanged(nameof(iPhone11Model));
            }
        }
    }
}
