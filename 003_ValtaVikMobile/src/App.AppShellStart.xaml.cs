using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace ValtaVik.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            // The colours and shared styles come first: App.xaml and every page read their keys.
            Resources.MergedDictionaries.Add(new Bank_SeldaVel.Mobile.Resources.Styles.Colors());
            Resources.MergedDictionaries.Add(new LorvaVel.Shared.Resources.Styles.SharedStyles());
            // Loads the compiled markup and its resources before anything reads them.
            this.InitializeComponent();
            // The shell is the main page; its one ShellContent is the first page (EmptyPageToStart).
            MainPage = LorvaVel.Shared.AppUtility.AppShell = new AppShell();
        }

        /// <summary>The back button of the page header templates: runs the page's NavigationAction, bound as the tap's parameter.</summary>
        private void BackButtonTransparentCommand(object sender, EventArgs e)
        {
            ((e as TappedEventArgs)?.Parameter as Action)?.Invoke();
        }

        /// <summary>The post-logon shell with the side menu, once PushOpenHome has made it the main page.</summary>
        internal static LorvaVel.Corporate.LeftDrawer GetLeftDrawerPage() => Current?.MainPage as LorvaVel.Corporate.LeftDrawer;
    }
}
