// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Views here, so that the
// callers' usings find it): how ShowPopupAsync presents a popup.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Views
{
    public class PopupOptions
    {
        /// <summary>Colour laid over the page behind the popup.</summary>
        public Color PageOverlayColor { get; set; } = Colors.Black.WithAlpha(0.3f);

        /// <summary>Whether a tap outside the popup closes it.</summary>
        public bool CanBeDismissedByTappingOutsideOfPopup { get; set; } = true;

        /// <summary>Shadow drawn around the popup; null for none.</summary>
        public Shadow Shadow { get; set; }
    }
}
