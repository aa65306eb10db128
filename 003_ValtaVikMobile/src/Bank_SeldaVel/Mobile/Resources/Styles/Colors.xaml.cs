/*
 * Builds a XAML resource dictionary, loading its markup-declared entries when constructed.
 */
namespace Bank_SeldaVel.Mobile.Resources.Styles;

public partial class Colors : ResourceDictionary
{
    public Colors()
    {
        InitializeComponent();
    }
}
