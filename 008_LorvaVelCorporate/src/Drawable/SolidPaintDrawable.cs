/*
 * Fills an arc across the full canvas width in the color held by the color field.
 */
using Color = Microsoft.Maui.Graphics.Color;

namespace LorvaVel.Corporate.Drawable
{
    public class SolidPaintDrawable:Microsoft.Maui.Graphics.IDrawable
    {
        public int height = 120;

        public Color color = Color.FromArgb("#0a3b7d");

        public void Draw(Microsoft.Maui.Graphics.ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            canvas.FillColor = color;

            // A top of -height/2 centers the ellipse on y=0, so for a height of 120 only its lower
            // 60 units can show.
            canvas.FillArc(0, -(height / 2), dirtyRect.Width, height, 0, 180, true);
        }
    }
}
