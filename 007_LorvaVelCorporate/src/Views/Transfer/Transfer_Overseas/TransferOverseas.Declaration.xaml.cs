using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas
{
    using LorvaVel.Corporate.CustomControl;
    using LorvaVel.Corporate.Views.UserControls;
    using LorvaVel.Shared.Resources;
    using LorvaVel.Corporate.Models;
    using LorvaVel.Corporate.SubMenu;
    using CommunityToolkit.Maui.Behaviors;
    using LorvaVel.Corporate.UserControls;
    using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferOverseas : ContentPage, IQueryAttributable
    {
    }
}
