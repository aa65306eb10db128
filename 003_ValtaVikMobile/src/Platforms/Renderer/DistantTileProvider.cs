/*
 * Serves 256-pixel map tiles from a URL template given at construction.
 */
using Android.Gms.Maps.Model;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class DistantTileProvider : UrlTileProvider
    {
        readonly string tileUrl;

        public DistantTileProvider(string tileUrl) : base(256, 256)
        {
            this.tileUrl = tileUrl;
        }

        //Declare the URL corresponding to the tile
        public override Java.Net.URL GetTileUrl(int x, int y, int z)
        {
            // Placeholders are filled as {0} zoom, {1} x, {2} y; "{0}/{1}/{2}" with x 3, y 5, z 7
            // gives "7/3/5".
            return new Java.Net.URL(string.Format(tileUrl, z, x, y));
        }
    }
}
