/*
 * Holds whether Google Play services are available and a notification token.
 */
namespace LorvaVel.Corporate.Models
{
    public class PushNotificationModel
    {
        public bool IsGooglePlayServiceAvailable { get; set; }

        public string NotificationToken { get; set; }
    }
}
