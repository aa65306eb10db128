/*
 * Strips the background, margins and padding from the native time picker whenever its text
 * changes, through a TextChanged subscription added when the handler connects and removed when it
 * disconnects.
 */
using Android.Graphics.Drawables;
using Android.Text;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomTimePickerRenderer : TimePickerHandler
    {
        protected override MauiTimePicker CreatePlatformView()
        {
          return  (MauiTimePicker)base.CreatePlatformView();
        }

        protected override void ConnectHandler(object view)
        {
            var platformView = (MauiTimePicker)view;
            base.ConnectHandler(platformView);
            platformView.TextChanged += OnTextChange;

        }
        protected override void DisconnectHandler(object view)
        {
            var platformView = (MauiTimePicker)view;
            platformView.TextChanged -= OnTextChange;
        }
        private void OnTextChange(object sender, Android.Text.TextChangedEventArgs e)
        {
            var nativeEditText = (Android.Views.View)sender as MauiTimePicker;

            var element = VirtualView;
            nativeEditText.Background = null;

            if (nativeEditText.LayoutParameters != null)
            {
                // A new MarginLayoutParams is copied from the current parameters so only the
                // margins change; the null check skips a view that is not yet placed in a layout.
                var p = new Android.Views.ViewGroup.MarginLayoutParams(nativeEditText.LayoutParameters);
                p.SetMargins(0, 0, 0, 0);  //int left, int top, int right, int bottom
                nativeEditText.LayoutParameters = p;
            }
            // Padding is zeroed as well, so the time text sits flush against the view's edges.
            nativeEditText.SetPadding(0, 0, 0, 0);
        }
    }
}
