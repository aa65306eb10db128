using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace ValtaVik.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            // Loads the compiled markup and its resources before anything reads them.
            this.InitializeComponent();
        }
    }
}
