/*
 * Content view defined wholly by its compiled XAML, which the constructor loads.
 */
namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BgDarkThemeWithKJustBackTemplate : ContentView
    {
        public BgDarkThemeWithKJustBackTemplate()
        {
            InitializeComponent();
        }
    }
}
