/*
 * Builds in code the view tree for one menu entry: a font-glyph icon inside a frame, then a
 * wrapped description label, stacked vertically. Each visual property comes from a binding to the
 * entry's data object or from a dynamic resource. Taps go to a handler on root, and the whole
 * entry's enabled state is bound through a negating converter taken from root's resources or,
 * failing that, the application's resources.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Home;

namespace LorvaVel.Corporate.Views.Home;

public partial class Home : ContentPage, IQueryAttributable
{
    private sealed partial class kc
    {
        /// <summary>
        /// Each call returns a new, unshared tree. Every binding path resolves against the
        /// inherited BindingContext, so that object should expose IconText, FrameID, toggled,
        /// TextDescription, MenuTextFontAttribute and IsMenuEnabled.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var iconSource = new FontImageSource
            {
                FontFamily = "LANVANORIcon"
            };
            // IconText supplies the glyph, so it must be a character present in the LANVANORIcon
            // font. The color tracks the "white" resource, so it updates if that resource changes.
            iconSource.SetBinding(FontImageSource.GlyphProperty, new Binding("IconText"));
            iconSource.SetDynamicResource(FontImageSource.ColorProperty, "white");

            var icon = new Image
            {
                Source = iconSource,
                BackgroundColor = Colors.Transparent,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center
            };
            // The ImageIconNav style cannot override the properties set in the initializer above,
            // because local values take precedence over style setters.
            icon.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");

            var iconFrame = new StackLayout
            {
                BackgroundColor = Colors.Transparent,
                Children =
                {
                    icon
                }
            };
            iconFrame.SetBinding(Element.ClassIdProperty, new Binding("FrameID"));
            iconFrame.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrame");
            // Two-way, so a change to the frame's visibility is written back to toggled. The label
            // below binds the same path, so icon and text hide together.
            iconFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("toggled", BindingMode.TwoWay));

            var menuTapGesture = new TapGestureRecognizer();
            // Only the icon stack carries this recognizer, so tapping the description label does
            // not raise it. Each built entry adds its own subscription to root's handler.
            menuTapGesture.Tapped += root.MenuItemTapGestureRecognizer_Tapped;

            var menuItem = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                BackgroundColor = Colors.Transparent,
                GestureRecognizers =
                {
                    menuTapGesture
                },
                Children =
                {
                    iconFrame
                }
            };
            menuItem.SetDynamicResource(VisualElement.HeightRequestProperty, "Size110");

            var description = new Label
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Colors.White,
                Opacity = 1,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            description.SetBinding(Label.TextProperty, new Binding("TextDescription"));
            description.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrameBottomText");
            // Two-way, so font attributes set on the label flow back to MenuTextFontAttribute.
            description.SetBinding(Label.FontAttributesProperty, new Binding("MenuTextFontAttribute", BindingMode.TwoWay));
            description.SetBinding(VisualElement.IsVisibleProperty, new Binding("toggled"));

            StackLayout VSL = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 0),
                Children =
                {
                    menuItem,
                    new StackLayout
                    {
                        Spacing = 0,
                        Padding = new Thickness(0),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            description
                        }
                    }
                }
            };
            var container = VSL;

            // The key is looked up on root first, so a page-level converter wins. If neither
            // dictionary has the key, the application indexer throws, and the cast below throws if
            // the entry is not an IValueConverter.
            var negateBooleanConverter = root.Resources.TryGetValue("negateBooleanConverter", out var localConverter)
                ? localConverter
                : Application.Current.Resources["negateBooleanConverter"];

            // The value is inverted: IsMenuEnabled true disables the entry, and false enables it.
            container.SetBinding(
                StackLayout.IsEnabledProperty,
                new Binding("IsMenuEnabled", converter: (IValueConverter)negateBooleanConverter));

            return container;
        }
    }
}
