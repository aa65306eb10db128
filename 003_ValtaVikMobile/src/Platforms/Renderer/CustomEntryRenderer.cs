/*
 * Creates the native entry as an AppCompatEditText with a transparent background and tint, black
 * text and a fixed text size, so every entry this handler builds starts with the same look.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using View = Android.Views.View;


namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomEntryRenderer : EntryHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatEditText CreatePlatformView()
        {
            var editText = new AndroidX.AppCompat.Widget.AppCompatEditText(this.Context);

            var element = base.VirtualView;

            editText.SetBackgroundColor(Android.Graphics.Color.Transparent);

                editText.SetTextColor(Android.Graphics.Color.Black);
                // The unit is raw pixels, not scaled pixels, so 12 stays 12 device pixels whatever
                // the screen density or the user's font scale.
                editText.SetTextSize(Android.Util.ComplexUnitType.Px, 12);

            editText.BackgroundTintList = ColorStateList.ValueOf(Colors.Transparent.ToAndroid());

            return editText;
        }

    }
}
