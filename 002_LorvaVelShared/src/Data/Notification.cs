namespace LorvaVel.Shared.Data
{
    /// <summary>
    /// A notification as the local database keeps it, from a notification row: 1148 id,
    /// 1923 alert type, 1284 type, 1697 title, 1698 description, 1212 detail, 1334 reference,
    /// 1703 person, 1704 raw data, 1702 created, 1701 seen.
    /// </summary>
    public class Notification
    {
        public long NotificationId { get; set; }
        public string AlertType { get; set; }
        public string Type { get; set; }
        public string TitleEn { get; set; }
        public string DescriptionEn { get; set; }
        public string NotificationDetail { get; set; }
        public string ReferenceNumber { get; set; }
        public string PersonId { get; set; }
        public string CoreRawData { get; set; }
        public string CreateDateTime { get; set; }
        public bool IsSeen { get; set; }
        public string icon { get; set; }
    }
}
