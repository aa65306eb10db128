/*
 * Constructs the page by building its controls from XAML that is compiled at build time.
 */
using LorvaVel.Corporate.ViewModel.Base;
using LorvaVel.Corporate.ViewModel.Base.Channel;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Shared.Utility;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using static LorvaVel.Shared.Utility.Helpers;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace LorvaVel.Corporate.Views.TopUp;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TopUp01 : ContentPage, IQueryAttributable
{
    public TopUp01()
	{
		// This must run before any named XAML element is used, because it creates those elements
		// and assigns their generated fields.
		InitializeComponent();
	}
}
