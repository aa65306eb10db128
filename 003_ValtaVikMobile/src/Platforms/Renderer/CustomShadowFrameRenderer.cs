/*
 * A compatibility frame renderer that only passes the Android context to its base, so frames
 * render exactly as with FrameRenderer.
 */
using Android.Content;
using Android.Graphics;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Droid.Renderer;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using View = Android.Views.View;
using AColor = Android.Graphics.Color;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomShadowFrameRenderer : FrameRenderer
    {
        public CustomShadowFrameRenderer(Context context) : base(context)
        {
        }
    }
}
