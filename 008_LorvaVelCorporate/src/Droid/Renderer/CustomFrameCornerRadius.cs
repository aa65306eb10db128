/*
 * Frame subclass shaped like CustomFrame: it zeroes the inherited float corner radius and keeps a
 * per-corner CornerRadius value in its own bindable property.
 */
namespace LorvaVel.Corporate.Droid.Renderer
{
    public class CustomFrameCornerRadius : Frame
    {
        public static readonly BindableProperty CornerRadiusProperty =
                BindableProperty.Create(nameof(CustomFrameCornerRadius),
                                        typeof(CornerRadius),
                                        typeof(DatePicker),
                                        null,
                                        propertyChanged: null,
                                        defaultBindingMode: BindingMode.OneWay);

        public CustomFrameCornerRadius()
             => base.CornerRadius = 0f;

        /// <summary>
        /// Hides the base property, so a reference typed as Frame reads the float set to 0 in the
        /// constructor, not this value.
        /// </summary>
        public new CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
