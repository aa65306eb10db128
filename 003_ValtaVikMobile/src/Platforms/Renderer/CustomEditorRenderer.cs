/*
 * Builds the native editor as an AppCompatEditText with its background and background tint both
 * transparent, so the multi-line field draws no box or underline of its own.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using TextView = Android.Widget.TextView;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomEditorRenderer : EditorHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatEditText CreatePlatformView()
        {
            var editText = new AndroidX.AppCompat.Widget.AppCompatEditText(this.Context);


            if (editText != null)
            {
                editText.SetBackgroundColor(Android.Graphics.Color.Transparent);
                // The tint list is cleared as well as the colour, so no default tint is drawn over
                // the new background.
                editText.BackgroundTintList = ColorStateList.ValueOf(Colors.Transparent.ToAndroid());
            }


            return editText;
        }
    }
}
