/*
 * Holds the bindable state of a notifications page: the notification list, promotion banners, a
 * parsed response list, visibility flags for the empty-list message and the promotions, the
 * current tab name and a control template name. Setters raise change notifications on every
 * assignment, except CurrentTab, which raises none. The constructor sets the header text from
 * resources and fixed navigation background and text colours.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ViewModel.Notifications
{
    public class NotificationsViewModel : ViewModelBase
    {
        public bool IsNoNotificationMessageVisible
        {
            get { return _IsNoNotificationMessageVisible; }
            set
            {
                _IsNoNotificationMessageVisible = value;
                OnPropertyChanged(nameof(IsNoNotificationMessageVisible));
            }
        }
        /// <summary>
        /// Starts as the name of the INBOX member of NotificationType via ToString; because it is a
        /// plain auto-property, changing it does not update bindings.
        /// </summary>
        public string CurrentTab { get; set; } = Com.DraraRia.Platform.Enum.NotificationType.INBOX.ToString();
        public ObservableCollection<LorvaVel.Shared.Models.NotificationModel> NotificationList
        {
            get
            {
                return _notificationList;
            }
            set
            {
                _notificationList = value;
                OnPropertyChanged(nameof(NotificationList));
            }
        }
        public ObservableCollection<LorvaVel.Shared.Models.BannerModel> ItemCollectionOfPromotions
        {
            get
            {
                return _itemCollectionOfPromotions;
            }
            set
            {
                _itemCollectionOfPromotions = value;
                OnPropertyChanged(nameof(ItemCollectionOfPromotions));
            }
        }
        /// <summary>
        /// A list of string-to-string BFDictionary entries; it starts as an empty List, so readers
        /// can iterate it before any response is stored.
        /// </summary>
        public IList<LorvaVel.Shared.BFDictionary<string, string>> parsedresponse
        {
            get { return _parsedresponse; }
            set
            {
                _parsedresponse = value;
                OnPropertyChanged(nameof(parsedresponse));
            }
        }

        public bool isPromoCollectionVisible
        {
            get
            {
                return _isPromoCollectionVisible;
            }
            set
            {
                _isPromoCollectionVisible = value;
                OnPropertyChanged(nameof(isPromoCollectionVisible));
            }
        }

        /// <summary>
        /// Starts null, unlike the collections, so bindings read null until a template name is
        /// assigned.
        /// </summary>
        public string CustomControlTemplate
        {
            set
            {
                _CustomControlTemplate = value;
                OnPropertyChanged(nameof(CustomControlTemplate));
            }
            get
            {
                return _CustomControlTemplate;
            }
        }

        /// <summary>
        /// The collections start empty rather than null. The two flags start false, so neither the
        /// empty-list message nor the promotions show until they are set.
        /// </summary>
        private ObservableCollection<LorvaVel.Shared.Models.NotificationModel> _notificationList = new();
        private ObservableCollection<LorvaVel.Shared.Models.BannerModel> _itemCollectionOfPromotions = new();
        private bool _IsNoNotificationMessageVisible;
        private IList<LorvaVel.Shared.BFDictionary<string, string>> _parsedresponse = new List<LorvaVel.Shared.BFDictionary<string, string>>();
        private bool _isPromoCollectionVisible;

        private string _CustomControlTemplate;

        public NotificationsViewModel()
        {
            HeaderText = LorvaVel.Shared.Resources.DraraRiaResx.label_notifications;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
        }
    }
}
