/*
 * Frame subclass that zeroes the inherited float corner radius and stores a per-corner
 * CornerRadius value separately.
 */
namespace LorvaVel.Corporate.Droid.Renderer
{
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(
                nameof(CustomFrame),
                typeof(CornerRadius),
                typeof(CustomFrame),
                null,
                propertyChanged: null,
                defaultBindingMode: BindingMode.OneWay);

        public CustomFrame()
             => base.CornerRadius = 0f;

        /// <summary>
        /// Declared with new, so code holding this object typed as Frame still reads the base
        /// float, which the constructor set to 0.
        /// </summary>
        public new CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
