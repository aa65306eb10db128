/*
 * Subclasses the CollectionView handler without adding behaviour; the empty constructor leaves
 * every inherited mapping as it is.
 */
using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Items;
using Microsoft.Maui.Handlers;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomCollectionViewRenderer : CollectionViewHandler
    {
        public CustomCollectionViewRenderer()
        {
        }
    }
}
