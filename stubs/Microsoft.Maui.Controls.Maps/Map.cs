// Stand-in for the Microsoft.Maui.Controls.Maps package (namespace Microsoft.Maui.Controls.Maps),
// which the package registry does not serve. Nothing is drawn on this host: a map keeps its pins
// and the region it was last moved to. Only the members the parts call are here.
using System.Collections.ObjectModel;
using Microsoft.Maui.Maps;

namespace Microsoft.Maui.Controls.Maps
{
    public class Map : View
    {
        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        /// <summary>The region the map shows; null until MoveToRegion is called.</summary>
        public MapSpan VisibleRegion { get; private set; }

#pragma warning disable CS0067 // raised by a device's map when it is tapped; this host has none
        public event EventHandler<MapClickedEventArgs> MapClicked;
#pragma warning restore CS0067

        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }

    public class MapClickedEventArgs(Location location) : EventArgs
    {
        public Location Location { get; } = location;
    }

    public enum PinType { Generic, Place, SavedPin, SearchResult }

    /// <summary>A marker on a map.</summary>
    public class Pin : Element
    {
        public PinType Type { get; set; }

        public Location Location { get; set; }

        public string Address { get; set; }

        public string Label { get; set; }
    }
}
