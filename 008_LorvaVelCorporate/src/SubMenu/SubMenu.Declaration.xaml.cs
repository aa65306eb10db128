using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.SubMenu;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SubMenu : ContentView
{
}
