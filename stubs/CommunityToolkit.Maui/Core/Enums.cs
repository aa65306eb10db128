// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Core): the enums the parts
// name. StatusBarStyle.DarkContent, ToastDuration.Long and ExpandDirection.Up are set by the
// parts; HoverState is only declared as a field type.
namespace CommunityToolkit.Maui.Core
{
    /// <summary>Colour of the status bar's icons and text.</summary>
    public enum StatusBarStyle { Default, LightContent, DarkContent }

    /// <summary>How long a toast stays on screen.</summary>
    public enum ToastDuration { Short, Long }

    /// <summary>Whether a pointer is over a view.</summary>
    public enum HoverState { Normal, Hovered }

    /// <summary>Which side of its header an expander opens its content on.</summary>
    public enum ExpandDirection { Down, Up }
}
