using Application = Microsoft.Maui.Controls.Application;
using Microsoft.Maui.Controls.Xaml;

namespace ValtaVik.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
    }
}
