/*
 * Fills the map with 256-pixel tiles from two bundled asset images, alternated in a checkerboard
 * by (x + y) % 2.
 */
using Android.Gms.Maps.Model;
using Java.Net;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    class LocalTileProvider : UrlTileProvider
    {
        public LocalTileProvider() : base(256, 256)
        {
        }

        public override URL GetTileUrl(int x, int y, int z)
        {
            var path = string.Format($"file:///android_asset/logo_xam_{(x + y) % 2}.png");
            return new URL(path);
        }
    }
}
