// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Views): shows a popup over a
// page. The popup is pushed as a modal page on the page's Navigation and popped when it closes.
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views
{
    public static class PopupExtensions
    {
        /// <summary>Shows the popup and returns at once; its result is not awaited.</summary>
        public static void ShowPopup(this Page page, Popup popup) => _ = page.ShowPopupAsync(popup);

        /// <summary>Shows the popup and completes when it closes, with the value it closed with.</summary>
        public static async Task<IPopupResult> ShowPopupAsync(this Page page, Popup popup, PopupOptions options = null, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(page);
            ArgumentNullException.ThrowIfNull(popup);
            var host = new PopupPage(popup, options ?? new PopupOptions());
            var closed = popup.Open(host, page.Navigation);
            await page.Navigation.PushModalAsync(host, false);
            using (token.Register(() => _ = popup.CloseAsync(new PopupResult(null, false))))
                return await closed;
        }
    }
}
