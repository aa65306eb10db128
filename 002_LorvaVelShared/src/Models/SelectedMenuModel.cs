using LorvaVel.Corporate.Models;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The menu tile a user chose before signing on (AppUtility.ServiceRequestedBeforeActualLogOn),
    /// so the service can go on once the sign-on is done.
    /// </summary>
    public class SelectedMenuModel
    {
        public BoxImageModel MenuFrame { get; set; }
    }
}
