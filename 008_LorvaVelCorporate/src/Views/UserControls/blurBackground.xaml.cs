/*
 * A content view whose constructor only loads its XAML and whose tap handler does nothing.
 */
namespace LorvaVel.Corporate.Views.UserControls;

public partial class blurBackground : ContentView
{

    public blurBackground()
	{
		InitializeComponent();
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

    }
}
