// Stand-in for the Mopups package (namespace Mopups.Services), which the package registry does
// not serve, in the form the parts call it (a static PopupNavigation.PopAsync()). Popups are
// shown as modal pages here (see the CommunityToolkit.Maui stand-in), so PopAsync closes the top
// modal page of the app's window; with none open it does nothing.
namespace Mopups.Services
{
    public static class PopupNavigation
    {
        public static Task PopAsync(bool animate = true)
        {
            var navigation = Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation;
            return navigation?.ModalStack.Count > 0 ? navigation.PopModalAsync(animate) : Task.CompletedTask;
        }
    }
}
