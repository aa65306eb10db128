/*
 * A content view whose look comes entirely from its XAML; both constructors only load that markup.
 */
namespace Com.DraraRia.Retail.Dev.Portable.CustomControls;

public partial class CustomLoaderControl : ContentView
{
    public CustomLoaderControl()
    {
        InitializeComponent();
    }

    public CustomLoaderControl(int widthRequest, int heightRequest)
    {
        InitializeComponent();
    }
}
