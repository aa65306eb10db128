/*
 * Border subclass that declares ShadowColor and BorderWidth as bindable properties with CLR
 * wrappers. The class only stores these values and draws nothing from them itself.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Renderer
{
    public class CustomShadowFrame : Microsoft.Maui.Controls.Border
    {
        #region BindableProperties
        /// <summary>
        /// Registered by a string literal, which must stay equal to the ShadowColor property name
        /// for XAML bindings to resolve. It defaults to Colors.Transparent.
        /// </summary>
        public static readonly BindableProperty ShadowColorProperty =
                    BindableProperty.Create("ShadowColor",
                                             typeof(Color),
                                             typeof(CustomShadowFrame),
                                             Colors.Transparent,
                                             BindingMode.OneWay);

        /// <summary>
        /// Kept only in this bindable property, separate from the Border's own stroke settings, so
        /// setting it does not change StrokeThickness here.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
                    BindableProperty.Create("BorderWidth",
                                            typeof(float),
                                            typeof(CustomShadowFrame),
                                            null,
                                            BindingMode.OneWay);
        #endregion

        public CustomShadowFrame()
        {

        }

        public new Color ShadowColor
        {
            get { return (Color)GetValue(ShadowColorProperty); }
            set { SetValue(ShadowColorProperty, value); }
        }

        public new float BorderWidth
        {
            get { return (float)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
    }
}
