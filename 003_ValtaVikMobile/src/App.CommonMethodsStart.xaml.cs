/*
 * Builds the application: loads its XAML resources, sets a shared status-bar flag by comparing two
 * colour resources, then runs the settings and title and logo setup calls in order.
 */
namespace ValtaVik.Mobile
{
    public partial class App : Application
    {
        public static bool IsPostLogonToPreLogonChangeStatusBarColor { get; set; } = true;

        public App()
        {
            // Must run first, so the resources read on the next line are loaded.
            InitializeComponent();

            // Both resources are parsed as hex colour strings, so the flag is true only when the
            // two colours match.
            if (Color.FromArgb(Application.Current.Resources["NavigationBackgroundColor"].ToString()) == Color.FromArgb(Application.Current.Resources["NavigationSateBarColor"].ToString()))
                IsPostLogonToPreLogonChangeStatusBarColor = true;
            else
                IsPostLogonToPreLogonChangeStatusBarColor = false;

            CommonMethods.InitializesSettings();
            PostLogonToPreLogonCommonMethods.SetWindowTitle();
            PostLogonToPreLogonCommonMethods.SetLogoImage();
            PostLogonToPreLogonCommonMethods.SetLogoAndHeaderforPostLogonPages();
        }
    }
}
