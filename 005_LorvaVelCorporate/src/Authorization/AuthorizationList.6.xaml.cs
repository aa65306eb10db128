using LorvaVel.Corporate.Constants;
using LorvaVel.Corporate.Helpers;
using LorvaVel.Corporate.PageInterface.Authorization;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Controls;
using Microcharts;
using SkiaSharp;
namespace LorvaVel.Corporate.Authorization;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AuthorizationList : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shell passes navigation query values through the IQueryAttributable member, which this
    /// partial class must supply.
    /// </summary>
    public AuthorizationList()
    {
        // Named controls such as the popups and buttons stay null until this loads the XAML.
        InitializeComponent();
    }
}
