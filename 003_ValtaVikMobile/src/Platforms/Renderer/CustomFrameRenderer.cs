/*
 * Gives a CustomFrame different radii per corner by replacing the corner radii of the native
 * GradientDrawable background. The update runs once a new element meets an existing native
 * control, and again when a CornerRadius or CustomFrame property change is reported.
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
    public class CustomFrameRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.FrameRenderer
    {
        public CustomFrameRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Frame> e)
        {
            base.OnElementChanged(e);

            // Control may not exist yet at this point, and UpdateCornerRadius dereferences
            // Control.Background directly.
            if (e.NewElement != null && Control != null)
            {
                UpdateCornerRadius();
            }
        }

        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "CornerRadius" || e.PropertyName == "CustomFrame")
            {
                UpdateCornerRadius();
            }
        }

        private void UpdateCornerRadius()
        {
            if (Control.Background is GradientDrawable gradientDrawable)
            {
                var element = Element as CustomFrame;
                var cornerRadius = element?.CornerRadius;
                // A null value, which the null-conditional read gives when the element is not a
                // CustomFrame, leaves the drawable's corners unchanged.
                if (!cornerRadius.HasValue)
                {
                    return;
                }

                float radiusTopLeft = Context.ToPixels(cornerRadius.Value.TopLeft);
                float radiusTopRight = Context.ToPixels(cornerRadius.Value.TopRight);
                float radiusBottomLeft = Context.ToPixels(cornerRadius.Value.BottomLeft);
                float radiusBottomRight = Context.ToPixels(cornerRadius.Value.BottomRight);

                // The Android array holds an x and y radius per corner, going clockwise from
                // top-left, so bottom-right must precede bottom-left.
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
