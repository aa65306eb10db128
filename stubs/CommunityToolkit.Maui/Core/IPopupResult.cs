// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Core): what
// ShowPopupAsync hands back when a popup closes.
namespace CommunityToolkit.Maui.Core
{
    public interface IPopupResult
    {
        /// <summary>The value the popup closed with (null when it was dismissed).</summary>
        object Result { get; }

        /// <summary>True when a tap outside the popup closed it.</summary>
        bool WasDismissedByTappingOutsideOfPopup { get; }
    }
}
