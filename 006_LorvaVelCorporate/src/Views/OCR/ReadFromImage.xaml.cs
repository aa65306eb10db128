/*
 * A .NET MAUI page that builds its layout from the paired XAML and adds no behaviour of its own.
 */
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.Views.OCR
{
    public partial class ReadFromImage : ContentPage
    {
        public ReadFromImage()
        {
            // Must run before any XAML-named control is used, since it creates those controls.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
