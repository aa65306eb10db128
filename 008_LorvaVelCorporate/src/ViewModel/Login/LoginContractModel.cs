/*
 * Plain record for one login contract entry: identifiers, login key, user status flags, and the
 * tick and icon display values, with the icon colour as a MAUI Color; it raises no change
 * notifications.
 */
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Login
{
    public class LoginContractModel
    {
        public int id { get; set; }
        public string Name { get; set; }
        public string LoginKey { get; set; }
        public string CompanyID { get; set; }
        public string OrderID { get; set; }
        public bool tickVisible { get; set; }
        public Color iconColor { get; set; }
        public bool disabledUser { get; set; }
        public bool existingUser { get; set; }
        public bool blockUser { get; set; }
        public string iconContent { get; set; }
    }
}
