/*
 * Code-behind of the shared style dictionary; the constructor loads its XAML markup.
 */
namespace LorvaVel.Shared.Resources.Styles;

public partial class SharedStyles : ResourceDictionary
{
    public SharedStyles()
    {
        InitializeComponent();
    }
}
