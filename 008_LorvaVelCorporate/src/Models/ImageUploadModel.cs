/*
 * Data for one document upload tile: its icon as a glyph string or an image, box color and style,
 * button name and ID, and the document's placeholder and value.
 */
using Microsoft.Maui.Graphics;
using Style = Microsoft.Maui.Controls.Style;
using ImageSource = Microsoft.Maui.Controls.ImageSource;
namespace LorvaVel.Corporate.Models
{
    public class ImageUploadModel
    {
        public string iconUnicode { get; set; }

        public Color boxColor { get; set; }

        public ImageSource imgIcon { get; set; }

        public Style boxStyle { get; set; }

        public string buttonName { get; set; }

        /// <summary>
        /// This flag and isGlyphVisible are independent; nothing here keeps one the opposite of the
        /// other.
        /// </summary>
        public bool isremoveBtnVisible { get; set; }

        public bool isGlyphVisible { get; set; }

        public string btnClassID { get; set; }

        public string docplaceHolder { get; set; }

        public string docValue { get; set; }

        /// <summary>True for the tile that adds a document, false for an uploaded one.</summary>
        public bool IsFromAdd { get; set; }

        public int FrameID { get; set; }
    }

}
