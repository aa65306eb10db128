// Stand-in for Google Play services (Xamarin.GooglePlayServices.Base and .Maps), which the
// package registry does not serve: the members MainActivity, DistantTileProvider and
// LocalTileProvider call. The types sit in Android namespaces, so they take the Android context
// as object and leave the tile URL type (Java.Net.URL, from the Android stand-in) to the
// overriding classes. They answer as a device where Play services are installed and up to date.
namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new();

        public int IsGooglePlayServicesAvailable(object context)
        {
            ArgumentNullException.ThrowIfNull(context);
            return ConnectionResult.Success;
        }

        /// <summary>Whether the user can fix the error (install, update or enable Play services).</summary>
        public bool IsUserResolvableError(int errorCode) =>
            errorCode is ConnectionResult.ServiceMissing or ConnectionResult.ServiceVersionUpdateRequired or ConnectionResult.ServiceDisabled;
    }
}

namespace Android.Gms.Maps.Model
{
    /// <summary>Gives the map the URL of each tile; subclasses build the URL from the tile's x, y and zoom.</summary>
    public abstract class UrlTileProvider
    {
        protected UrlTileProvider(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>The URL of the tile at x, y and zoom; overrides return Java.Net.URL.</summary>
        public abstract object GetTileUrl(int x, int y, int zoom);
    }
}
