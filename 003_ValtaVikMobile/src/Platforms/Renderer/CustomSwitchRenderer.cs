/*
 * Wraps the legacy AppCompat switch renderer and forwards element and property changes to it
 * unchanged, so switches look and behave as the base renderer makes them.
 */
using Android.Content;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    /// <summary>
    /// The Obsolete attribute makes any reference to this renderer produce a build warning.
    /// </summary>
    [Obsolete]
    public class CustomSwitchRenderer : SwitchRenderer
    {
        public CustomSwitchRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Switch> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                var view = Element;
            }

        }

        [Obsolete]
        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
