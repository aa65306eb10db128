//using LorvaVel.Corporate.Constants; // namespace not in this program
//using LorvaVel.Corporate.Helpers; // namespace not in this program
//using LorvaVel.Corporate.PageInterface.Authorization; // namespace not in this program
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
