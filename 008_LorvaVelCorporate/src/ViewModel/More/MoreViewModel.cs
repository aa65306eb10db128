/*
 * Holds the data a More page binds to: privileges and account privileges, each kept as both an
 * observable collection and a plain list of BoxImageModel, plus notification badge state and a
 * check for whether alerts may be shown. Replacing any collection raises a change notification.
 * Adding to an ObservableCollection raises its own collection events, while changes inside a List
 * are not seen by bindings until the list is replaced. Nothing here keeps each list and its
 * matching collection in step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ViewModel.More
{
    public class MoreViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts empty, not null, like the other three collections, so the page can bind before
        /// data loads.
        /// </summary>
        private ObservableCollection<Models.BoxImageModel> _itemCollectionOfPrivileges = new ObservableCollection<Models.BoxImageModel>();

        public ObservableCollection<Models.BoxImageModel> ItemCollectionOfPrivileges
        {
            get
            {
                return _itemCollectionOfPrivileges;
            }
            set
            {
                _itemCollectionOfPrivileges = value;
                OnPropertyChanged(nameof(ItemCollectionOfPrivileges));
            }
        }

        private ObservableCollection<Models.BoxImageModel> _itemCollectionOfAccountsPrivileges = new ObservableCollection<Models.BoxImageModel>();

        public ObservableCollection<Models.BoxImageModel> ItemCollectionOfAccountsPrivileges
        {
            get
            {
                return _itemCollectionOfAccountsPrivileges;
            }
            set
            {
                _itemCollectionOfAccountsPrivileges = value;
                OnPropertyChanged(nameof(ItemCollectionOfAccountsPrivileges));
            }
        }

        private List<Models.BoxImageModel> _ListCollectionOfPrivileges = new List<Models.BoxImageModel>();

        public List<Models.BoxImageModel> ListCollectionOfPrivileges
        {
            get
            {
                return _ListCollectionOfPrivileges;
            }
            set
            {
                _ListCollectionOfPrivileges = value;
                OnPropertyChanged(nameof(ListCollectionOfPrivileges));
            }
        }

        private List<Models.BoxImageModel> _ListCollectionOfAccountsPrivileges = new List<Models.BoxImageModel>();

        public List<Models.BoxImageModel> ListCollectionOfAccountsPrivileges
        {
            get
            {
                return _ListCollectionOfAccountsPrivileges;
            }
            set
            {
                _ListCollectionOfAccountsPrivileges = value;
                OnPropertyChanged(nameof(ListCollectionOfAccountsPrivileges));
            }
        }

        /// <summary>
        /// Both badge properties go through SetProperty from the base class, unlike the
        /// collections, which call OnPropertyChanged directly.
        /// </summary>
        private bool _isNotificationCountToShow;
        /// <summary>Whether the bottom bar's notification badge shows (there are unread notifications).</summary>
        public bool IsNotificationCountToShow { get => _isNotificationCountToShow; set => SetProperty(ref _isNotificationCountToShow, value); }

        private string _unreadNotificationCount;
        /// <summary>
        /// A string kept separate from IsNotificationCountToShow; neither setter updates the other,
        /// so both must be set together.
        /// </summary>
        public string UnreadNotificationCount { get => _unreadNotificationCount; set => SetProperty(ref _unreadNotificationCount, value); }

        /// <summary>Alerts may be shown while the More page is on screen (or no page is tied to the view model).</summary>
        public bool AlertsAllowed() => ContentPage == null || ContentPage.IsVisible;
    }
}
