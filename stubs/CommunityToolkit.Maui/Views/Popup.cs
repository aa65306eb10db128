// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Views): the base of the
// app's popups. A popup is shown with Page.ShowPopup/ShowPopupAsync (PopupExtensions.cs), which
// opens it over the page; it closes itself with CloseAsync, and the value given there is the
// result that ShowPopupAsync returns.
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        PopupPage host;
        INavigation shownOn;
        TaskCompletionSource<IPopupResult> closed;

        /// <summary>Width and height of the popup in device-independent units; zero sizes it to its content.</summary>
        public Size Size { get; set; }

        /// <summary>Closes the popup; <paramref name="result"/> goes back to whoever showed it.</summary>
        public Task CloseAsync(object result = null) => CloseAsync(new PopupResult(result, false));

        internal Task<IPopupResult> Open(PopupPage page, INavigation navigation)
        {
            if (host is not null)
                throw new InvalidOperationException("This popup is already showing.");
            host = page;
            shownOn = navigation;
            closed = new TaskCompletionSource<IPopupResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            return closed.Task;
        }

        internal async Task CloseAsync(IPopupResult result)
        {
            var page = host;
            if (page is null)
                return;
            host = null;
            var modalStack = shownOn.ModalStack;
            if (modalStack.Count > 0 && modalStack[^1] == page)
                await shownOn.PopModalAsync(false);
            page.Content = null;
            closed.TrySetResult(result);
        }
    }

    sealed class PopupResult(object result, bool wasDismissedByTappingOutsideOfPopup) : IPopupResult
    {
        public object Result { get; } = result;

        public bool WasDismissedByTappingOutsideOfPopup { get; } = wasDismissedByTappingOutsideOfPopup;
    }

    /// <summary>The modal page a popup is shown on: the overlay colour fills it, the popup sits in its centre.</summary>
    sealed class PopupPage : ContentPage
    {
        public PopupPage(Popup popup, PopupOptions options)
        {
            BackgroundColor = options.PageOverlayColor;
            var outside = new BoxView { Color = Colors.Transparent };
            var tapOutside = new TapGestureRecognizer();
            tapOutside.Tapped += async (_, _) =>
            {
                if (options.CanBeDismissedByTappingOutsideOfPopup)
                    await popup.CloseAsync(new PopupResult(null, true));
            };
            outside.GestureRecognizers.Add(tapOutside);
            var frame = new Border
            {
                Content = popup,
                Shadow = options.Shadow,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            if (popup.Size.Width > 0)
                frame.WidthRequest = popup.Size.Width;
            if (popup.Size.Height > 0)
                frame.HeightRequest = popup.Size.Height;
            Content = new Grid { Children = { outside, frame } };
        }
    }
}
