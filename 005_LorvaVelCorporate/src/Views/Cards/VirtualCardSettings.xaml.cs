/*
 * Page code-behind that receives its view model through the constructor, hands the page to the
 * view model's RemoveSafeAreaInset, then binds to it; OnAppearing just calls the base.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Cards;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
namespace LorvaVel.Corporate.Views.Cards;

public partial class VirtualCardSettings
{
   PhysicalCardsViewModel vm;
    public VirtualCardSettings(PhysicalCardsViewModel _vm)
	{
		InitializeComponent();
        vm = _vm;

		vm.RemoveSafeAreaInset(this);
        // The XAML bindings resolve against the same instance kept in vm.
        BindingContext = vm;
    }

     protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
