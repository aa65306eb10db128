// Stand-in for the Microsoft.Maui.Maps package (namespace Microsoft.Maui.Maps), which the package
// registry does not serve: a distance, and the region of a map around a centre.
namespace Microsoft.Maui.Maps
{
    public readonly struct Distance(double meters)
    {
        public double Meters { get; } = meters;

        public static Distance FromMeters(double meters) => new(meters);
    }

    /// <summary>A region of the map: its centre and how many degrees of latitude and longitude it spans.</summary>
    public class MapSpan
    {
        // Length of one degree of latitude (and of longitude at the equator) on a sphere with the
        // earth's mean radius of 6,371 km.
        const double MetersPerDegree = 6371000 * Math.PI / 180;

        public MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Location Center { get; }

        public double LatitudeDegrees { get; }

        public double LongitudeDegrees { get; }

        /// <summary>The region spanning <paramref name="radius"/> on each side of <paramref name="center"/>.</summary>
        public static MapSpan FromCenterAndRadius(Location center, Distance radius)
        {
            var latitudeDegrees = 2 * radius.Meters / MetersPerDegree;
            var longitudeDegrees = latitudeDegrees / Math.Cos(center.Latitude * Math.PI / 180);
            return new MapSpan(center, latitudeDegrees, longitudeDegrees);
        }
    }
}
