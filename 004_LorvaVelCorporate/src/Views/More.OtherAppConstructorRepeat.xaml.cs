/*
 * Sets up the More page by creating its XAML elements, attaching a fresh view model as binding
 * context, showing the session's greeting name and choosing a light or dark bell icon.
 */
using LorvaVel.Corporate.Resources;
using LorvaVel.Corporate.ViewModel.ContactUs;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Shared;
using LorvaVel.Shared.Constant;
using LorvaVel.Shared.Handler;
using LorvaVel.Shared.Localize;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionStorage;
using LorvaVel.Shared.Views;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Views;

public partial class More : ContentPage, IQueryAttributable
{
	#region Fields.
	public LorvaVel.Shared.Resources.ApplicationStyle Theme { get; set; }
	public string Material => Theme == ApplicationStyle.Light ? FontIconConstant.MaterialOutline : FontIconConstant.MaterialRegular;
	HoverState appMenuState;
	HoverState featureMenu2State;

	IPopupResult result = null;
	#endregion

	#region Constructor
	public More()
	{
		// This call must run first, because the label and the image used below are created by it.
		InitializeComponent();

		this.page = new ViewModel.More.More();
		BindingContext = this.page;

		lblWelcomeName.Text = AccountSession.Instance.GreetingName;

		// Only Dark gives the dark bell, and every other Theme value, including its default, gives
		// the light one.
		ImgBell.Source = Theme == ApplicationStyle.Dark ? AppConstant.DarkBell : AppConstant.LightBell;
	}

	#endregion
}
