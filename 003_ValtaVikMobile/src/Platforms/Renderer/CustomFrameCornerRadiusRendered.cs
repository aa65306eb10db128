/*
 * Applies a separate radius to each corner of a CustomFrameCornerRadius frame by rewriting the
 * corner radii of the native GradientDrawable background, both when an element is attached and
 * when either of two corner properties changes. Backgrounds of any other drawable type keep the
 * base renderer's corners.
 */
using Android.Content;
using Android.Graphics.Drawables;
using LorvaVel.Corporate.Droid.Renderer;
using LorvaVel.Corporate;
using System.ComponentModel;
using View = Android.Views.View;
using Color = Microsoft.Maui.Graphics.Color;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;
using LorvaVel.Corporate.CustomControl;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomFrameCornerRadiusRendered : Microsoft.Maui.Controls.Handlers.Compatibility.FrameRenderer
    {
        public CustomFrameCornerRadiusRendered(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Frame> e)
        {
            base.OnElementChanged(e);

            // Control can still be null when the element arrives, and UpdateCornerRadius reads
            // Control.Background without checking it.
            if (e.NewElement != null && Control != null)
            {
                UpdateCornerRadius();
            }
        }

        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "CornerRadius" || e.PropertyName == "CustomFrameCornerRadius")
            {
                UpdateCornerRadius();
            }
        }

        private void UpdateCornerRadius()
        {
            if (Control.Background is GradientDrawable gradientDrawable)
            {
                var element = Element as CustomFrameCornerRadius;
                var cornerRadius = element?.CornerRadius;
                if (!cornerRadius.HasValue)
                {
                    return;
                }

                // Corner values are device-independent units that ToPixels scales by screen
                // density; for example 8 becomes 24 pixels at a density of 3.
                float radiusTopLeft = Context.ToPixels(cornerRadius.Value.TopLeft);
                float radiusTopRight = Context.ToPixels(cornerRadius.Value.TopRight);
                float radiusBottomLeft = Context.ToPixels(cornerRadius.Value.BottomLeft);
                float radiusBottomRight = Context.ToPixels(cornerRadius.Value.BottomRight);

                // SetCornerRadii takes eight values, an x and y radius per corner, ordered
                // top-left, top-right, bottom-right, bottom-left, so bottom-right comes before
                // bottom-left.
                float[] radii = new[]
                {
                radiusTopLeft, radiusTopLeft,  // Top-left corner
                radiusTopRight, radiusTopRight, // Top-right corner
                radiusBottomRight, radiusBottomRight, // Bottom-right corner
                radiusBottomLeft, radiusBottomLeft  // Bottom-left corner
            };

                gradientDrawable.SetCornerRadii(radii);
            }
        }
    }
}
