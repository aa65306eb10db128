/*
 * Creates the native entry for OTP fields as an AppCompatEditText whose background is a
 * transparent ColorDrawable and whose text is black; unlike CustomEntryRenderer it leaves the
 * background tint and text size at their defaults.
 */
using Microsoft.Maui.Handlers;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using LorvaVel.Corporate;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.CustomControl;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class OtpEntryRenderer : EntryHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatEditText CreatePlatformView()
        {
            var editText = new AndroidX.AppCompat.Widget.AppCompatEditText(this.Context);

            var element = VirtualView;

            editText.Background = new ColorDrawable(Android.Graphics.Color.Transparent);
            editText.SetTextColor(Android.Graphics.Color.Black);

            return editText;
        }
    }
}
