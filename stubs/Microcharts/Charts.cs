// Stand-in for the Microcharts package (namespace Microcharts), which the package registry does
// not serve. Nothing is drawn on this host: a chart keeps the entries and settings it is given.
// Only the members the parts set are here.
using SkiaSharp;

namespace Microcharts
{
    /// <summary>One value of a chart, with its colour and labels.</summary>
    public class ChartEntry
    {
        public ChartEntry(float? value) => Value = value;

        public float? Value { get; }

        public string Label { get; set; }

        public string ValueLabel { get; set; }

        public SKColor Color { get; set; } = SKColors.Black;
    }

    public enum Orientation { Horizontal, Vertical }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; } = [];

        public SKColor BackgroundColor { get; set; } = SKColors.White;

        public bool IsAnimated { get; set; } = true;

        public TimeSpan AnimationDuration { get; set; } = TimeSpan.FromSeconds(1.5);
    }

    /// <summary>A ring of slices, one per entry; HoleRadius is the hole's share of the radius.</summary>
    public class DonutChart : Chart
    {
        public float HoleRadius { get; set; } = 0.5f;
    }

    /// <summary>One bar per entry.</summary>
    public class BarChart : Chart
    {
        public Orientation LabelOrientation { get; set; } = Orientation.Vertical;
    }
}

namespace Microcharts.Maui
{
    using Microsoft.Maui.Controls;

    /// <summary>The view a chart is shown in; it keeps the chart it is given.</summary>
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty =
            BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView));

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }
    }
}
