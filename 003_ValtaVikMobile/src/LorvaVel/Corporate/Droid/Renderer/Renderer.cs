/*
 * Supplies Android-side views for two controls. The entry handler builds an AppCompat edit box
 * with black text, a transparent background and a transparent background tint. The stack layout
 * renderer keeps its element when that element is a StackLayoutWithLogPressGesture. It forwards
 * native click and long-click events to the element's single-tap and long-tap handlers, passing
 * the element's SelectedItemIndex.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LorvaVel.Corporate.Renderer;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Handlers;
using static Android.Views.View;
using AndroidX.AppCompat.Widget;


namespace LorvaVel.Corporate.Droid.Renderer
{
    public class CustomEntryRendererTransparent : EntryHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatEditText CreatePlatformView()
        {

            var editText = new AppCompatEditText(this.Context);

            editText.SetBackgroundColor(Android.Graphics.Color.Transparent);
            editText.SetTextColor(Android.Graphics.Color.Black);
            // Sets the background tint to transparent as well, so no tint is drawn over the
            // cleared background.
            editText.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());

            return editText;
        }
    }
    public class StackLayoutWithLongPressedGestureRenderer : VisualElementRenderer<Microsoft.Maui.Controls.StackLayout>
    {
        private StackLayoutWithLogPressGesture view;

        /// <summary>
        /// Called when the rendered element changes.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.StackLayout> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                // For a plain StackLayout the as cast leaves view null, so both click handlers
                // then do nothing.
                view = e.NewElement as StackLayoutWithLogPressGesture;
            }
        }

        public StackLayoutWithLongPressedGestureRenderer(Context context) : base(context)
        {
            // These handlers are attached in the constructor, before any element is set, which is
            // why each one checks view for null.
            Click += (sender, args) =>
            {
                if (view != null)
                {
                    // Here the element itself is passed as sender, while the long-click path
                    // passes the native sender.
                    view.HandleSingleTap(view, new SelectedItemEventArgs(view.SelectedItemIndex));
                }
            };
            LongClick += (sender, args) =>
            {
                if (view != null)
                {
                    view.HandleLongTap(sender, new SelectedItemEventArgs(view.SelectedItemIndex));
                }
            };
        }
    }

}
