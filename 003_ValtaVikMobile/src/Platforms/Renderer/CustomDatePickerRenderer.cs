/*
 * Makes the background tint of CustomDatePicker controls transparent by adding a step to the date
 * picker mapper each time a handler is constructed.
 */
using Android.Content.Res;
using Android.Views;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    public class CustomDatePickerRenderer : DatePickerHandler
    {
        public CustomDatePickerRenderer()
        {

            // The step is registered on the static mapper shared by all date picker handlers, so
            // the type check below is what limits it to CustomDatePicker.
            Microsoft.Maui.PropertyMapperExtensions
                  .AppendToMapping(DatePickerHandler.Mapper, "MyCustomization", (handler, view) =>
                  {

                      if (view is CustomDatePicker)
                      {
                          ((Android.Views.View)handler.PlatformView).BackgroundTintList = ColorStateList.ValueOf(Colors.Transparent.ToAndroid());
                      }
                  });
        }
    }
}
