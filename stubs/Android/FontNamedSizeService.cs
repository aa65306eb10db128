// Stand-in for the Android platform's named font sizes (Android's MAUI backend registers this
// service; on plain net10.0 nothing does, and a XAML FontSize/Size of "Small", "Medium"... fails
// to load). Sizes in Android's scaled pixels, as the Android backend gives them.
#pragma warning disable CS0612, CS0618
using Microsoft.Maui.Controls.Internals;

[assembly: Microsoft.Maui.Controls.Dependency(typeof(Android.Runtime.FontNamedSizeService))]

namespace Android.Runtime
{
    [Microsoft.Maui.Controls.Internals.Preserve(AllMembers = true)]
    public sealed class FontNamedSizeService : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            NamedSize.Caption => 12,
            _ => 14,
        };
    }
}
