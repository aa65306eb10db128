/*
 * Subclasses the search bar handler with an empty constructor, so search bars it handles keep
 * every default mapping and native behaviour.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using static Android.Views.ViewGroup;
using View = Android.Views.View;



namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomSearchBarRenderer : SearchBarHandler
    {
        public CustomSearchBarRenderer()
        {
        }
    }
}
