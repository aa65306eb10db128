namespace LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

/// <summary>
/// Custom Icon
/// </summary>
public class CustomIcon : Label
{
    /// <summary>
    /// Gets the typeface
    /// </summary>
    public static string Typeface
    {
        get
        {
            // Both branches return the same family, so the platform check does not affect the
            // result.
            return AppUtility.CurrentDevicePlatform == "Android" ? "abafonts" : "abafonts";
        }
    }

    /// <summary>
    /// CustomIcon
    /// </summary>
	public CustomIcon()
    {
        // The icon font is set before any text, so glyph characters render with this family.
        this.FontFamily = Typeface;
    }

    /// <summary>
    /// CustomIcon
    /// </summary>
    /// <param name="fonticon">Try to initialize icon by using parameter</param>
    public CustomIcon(string fonticon = null)
    {
        // Null is allowed and leaves the label without an icon until Text is assigned.
        this.FontFamily = Typeface;
        this.Text = fonticon;
    }
}
