// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Core.Platform): the
// device's status bar. There is no status bar on this host, so it keeps the colour and style
// that StatusBarBehavior last applied.
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Core.Platform
{
    public static class StatusBar
    {
        public static Color Color { get; private set; }

        public static StatusBarStyle Style { get; private set; }

        internal static void Apply(Color color, StatusBarStyle style)
        {
            Color = color;
            Style = style;
        }
    }
}
