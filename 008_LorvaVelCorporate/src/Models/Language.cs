/*
 * Describes a language choice: display name, locale, a font Style and a font size kept as a
 * string.
 */
using Style = Microsoft.Maui.Controls.Style;

namespace LorvaVel.Corporate.Models
{
    public class Language
    {
        public string Name { get; set; }

        public Style FontFamily { get; set; }

        public string FontSize { get; set; }

        public string Locale { get; set; }
    }
}
