// Stand-in for the Acr.UserDialogs package (namespace Acr.UserDialogs), which the package
// registry does not serve. It stands for the device's loading dialog: this host has no screen, so
// it keeps whether the dialog is showing, with its title and mask. Only the members the parts
// call are here.
namespace Acr.UserDialogs
{
    public enum MaskType { Black, Clear, Gradient, None }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);

        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        public bool IsLoading { get; private set; }

        public string LoadingTitle { get; private set; }

        public MaskType? LoadingMask { get; private set; }

        /// <summary>On a device this hands the dialogs the activity to show them on; this host has none to keep.</summary>
        public static void Init(object activity) => ArgumentNullException.ThrowIfNull(activity);

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            IsLoading = true;
            LoadingTitle = title;
            LoadingMask = maskType;
        }

        public void HideLoading()
        {
            IsLoading = false;
            LoadingTitle = null;
            LoadingMask = null;
        }
    }
}
