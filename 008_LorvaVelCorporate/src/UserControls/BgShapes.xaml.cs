/*
 * Compiled-XAML content view whose code-behind only loads its markup.
 */
namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BgShapes : ContentView
    {
       public BgShapes()
        {
            InitializeComponent();
        }
    }
}
