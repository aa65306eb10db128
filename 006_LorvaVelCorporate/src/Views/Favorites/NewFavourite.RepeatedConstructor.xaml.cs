/*
 * Gives the page a parameterless constructor that builds its XAML-declared layout when the page is
 * created.
 */
using LorvaVel.Corporate.Common.Enums;
using LorvaVel.Corporate.Common.StaticResources;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared.StaticResources;
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class NewFavourite : ContentPage, IQueryAttributable
{
	public NewFavourite()
	{
		// Named XAML elements stay null until this call runs.
		InitializeComponent();
	}
}
