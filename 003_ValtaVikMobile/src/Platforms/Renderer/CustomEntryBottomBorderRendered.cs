/*
 * An Entry handler subclass with an empty constructor, so entries it handles look and behave
 * exactly as with the default EntryHandler.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using View = Android.Views.View;


namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomEntryBottomBorderRendered : EntryHandler
    {
        public CustomEntryBottomBorderRendered()
        {

        }

    }
}
