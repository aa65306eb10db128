/*
 * Lets a MyView request a PNG snapshot of itself: when the handler creates the native layout it
 * subscribes to the view's OnDrawing event, and each request draws the laid-out native view into a
 * bitmap, compresses it and passes the bytes to the caller's callback.
 */
using Android.Graphics;
using Microsoft.Maui.Handlers;
using System;
using System.IO;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Platform;
using Color = Android.Graphics.Color;
using AThreading = Android.Animation;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class MyViewRenderer : LayoutHandler
    {
        protected override LayoutViewGroup CreatePlatformView()
        {
            var element = VirtualView as MyView;
            if (element != null)
                element.OnDrawing += NewElement_OnDrawing;
            return (LayoutViewGroup)base.CreatePlatformView();
        }
        private void NewElement_OnDrawing(Action<byte[]> action)
        {
            // No snapshot is made before the native view exists or before its first layout (width
            // or height 0, which CreateBitmap refuses); the callback is then never called.
            if (PlatformView is LayoutViewGroup platformView && platformView.Width > 0 && platformView.Height > 0)
            {
                var width = platformView.Width;
                var height = platformView.Height;
                // Argb8888 keeps an alpha channel, so transparent parts of the layout stay
                // transparent in the PNG.
                Bitmap bitmap = Bitmap.CreateBitmap(Convert.ToInt32(width), Convert.ToInt32(height), Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(bitmap);
                platformView.Draw(canvas);
                MemoryStream stream = new MemoryStream();
                // PNG is lossless, so the quality value 100 has no effect on the output.
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                var byteArray = stream.ToArray();
                action.Invoke(byteArray);
            }


        }
    }
}
