/*
 * Adds a "Borderless" step to the shared SearchBarHandler mapper, so it restyles the Android view
 * of every search bar that handler maps. The step hides image views in the first inner layout,
 * walks further into the layout tree to clear one layout's background, and hides the search
 * button.
 */
namespace LorvaVel.Corporate.CustomControl;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Platform;

/// <summary>
/// CustomSearchBarHandler
/// Custom search bar handler class
/// </summary>
public static class CustomSearchBarHandler
{
	/// <summary>
	/// Remove underline from the native android
	/// </summary>
	public static void RemoveUnderLine() =>
	Microsoft.Maui.PropertyMapperExtensions.AppendToMapping<Microsoft.Maui.ISearchBar, ISearchBarHandler>(SearchBarHandler.Mapper, "Borderless", (handler, view) =>
	{
		// Takes the first child of the platform view. The "as" cast yields null if that child is
		// not a LinearLayout.
		var statusContainer = (((handler.PlatformView as ViewGroup).GetChildAt(0)) as LinearLayout);
		AndroidX.AppCompat.Widget.SearchView searchView;
		if (statusContainer is not null)
		{
			// Hides each direct child that is an ImageView.
			for (int i = 0; i < ((ViewGroup)statusContainer).ChildCount; i++)
			{
				var childView = ((ViewGroup)statusContainer).GetChildAt(i);
				if (childView is ImageView)
				{
					childView.Visibility = ViewStates.Gone;
				}
			}
		}

		// Walks to the third child and then to that layout's second child.
		statusContainer = ((statusContainer as ViewGroup).GetChildAt(2) as LinearLayout);

		statusContainer = ((statusContainer as ViewGroup).GetChildAt(1) as LinearLayout);

		// Clearing this background removes the underline drawn by the native search field.
		statusContainer.Background = null;

		searchView = (AndroidX.AppCompat.Widget.SearchView)handler.PlatformView;

		if (searchView is not null)
		{
			// Resolves the framework's view ids by name at run time.
			var searchButtonId = searchView.Context.Resources.GetIdentifier("android:id/search_button", null, null);
			var searchButtonView = searchView.FindViewById(searchButtonId);

			var searchGoButtonId = searchView.Context.Resources.GetIdentifier("android:id/search_go_btn", null, null);
			var searchGoButtonView = searchView.FindViewById(searchGoButtonId);

			var voiceButtonId = searchView.Context.Resources.GetIdentifier("android:id/search_voice_btn", null, null);
			var voiceButtonView = searchView.FindViewById(voiceButtonId);

			var searchMagIcon = searchView.Context.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
			var searchMagIconView = searchView.FindViewById(searchMagIcon);

			if (searchButtonView is not null)
			{
				searchButtonView.Visibility = ViewStates.Gone;
			}
		}
	});
}
