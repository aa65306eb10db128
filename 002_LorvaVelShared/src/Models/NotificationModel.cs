using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// One notification as the notifications list shows it. IsSeen and the previous/next arrows
    /// change while the item is on screen, so they raise PropertyChanged.
    /// </summary>
    public class NotificationModel : INotifyPropertyChanged
    {
        public int ItemIndex { get; set; }
        public string NotificationId { get; set; }
        public string AlertType { get; set; }
        public string Type { get; set; }
        public string TitleEn { get; set; }
        public string DescriptionEn { get; set; }
        public string NotificationDetail { get; set; }
        public string ReferenceNumber { get; set; }
        public string PersonId { get; set; }
        public string CoreRawData { get; set; }
        public string CreateDateTime { get; set; }
        public string CreateDateTimeToDisplay { get; set; }
        public string icon { get; set; }
        public bool IsPromoCollectionVisible { get; set; }

        /// <summary>The collection the item is shown in, for finding its place among the others.</summary>
        public NotificationModelCollection NotificationsBindable { get; set; }

        private bool _isSeen;
        public bool IsSeen
        {
            get { return _isSeen; }
            set
            {
                _isSeen = value;
                OnPropertyChanged();
            }
        }

        private bool _isPreviousVisible;
        public bool IsPreviousVisible
        {
            get { return _isPreviousVisible; }
            set
            {
                _isPreviousVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _isNextVisible;
        public bool IsNextVisible
        {
            get { return _isNextVisible; }
            set
            {
                _isNextVisible = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The notifications of one list. IndexOf also takes the untyped item a list event hands
    /// over (ItemVisibilityEventArgs.Item).
    /// </summary>
    public class NotificationModelCollection : ObservableCollection<NotificationModel>
    {
        public int IndexOf(object item)
        {
            return item is NotificationModel model ? base.IndexOf(model) : -1;
        }
    }
}
