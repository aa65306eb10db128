/*
 * A ContentView handler that returns the base ContentViewGroup unchanged, so it adds no behaviour
 * of its own.
 */
using Android.Content;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class KeyBoardViewRenderer:ContentViewHandler
    {
        protected override ContentViewGroup CreatePlatformView()
        {
           return (ContentViewGroup)base.CreatePlatformView();
        }
    }
}
