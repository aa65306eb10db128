// Stand-in for the Mopups package (namespace Mopups.Services), which the package registry does
// not serve, in the form the parts call it (a static PopupNavigation.PopAsync()). Mopups closes
// the popup pages it opened itself; the parts open none through it (their authorisation and
// confirmation popups are overlays inside the page, shown and hidden with IsVisible), so there is
// never one to close and PopAsync completes at once.
namespace Mopups.Services
{
    public static class PopupNavigation
    {
        public static Task PopAsync(bool animate = true) => Task.CompletedTask;
    }
}
