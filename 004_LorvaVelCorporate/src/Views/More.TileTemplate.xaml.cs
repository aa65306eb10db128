/*
 * Builds the view for one menu tile: a white stack layout holding an icon frame and a caption
 * label. All data comes from bindings on the item, and taps go to a handler on root.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StackLayout = Microsoft.Maui.Controls.StackLayout;

namespace LorvaVel.Corporate.Views;

public partial class More : IQueryAttributable
{
    private sealed partial class MenuItemTemplate
    {
        /// <summary>
        /// Creates a new view tree on each call, so every tile gets its own gesture recognizer and
        /// bindings.
        /// </summary>
        internal object LoadDataTemplate()
        {
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            StackLayout stackLayout1 = new StackLayout();
            stackLayout1.BackgroundColor = Colors.White;
            // All tiles share one handler, which receives the tapped stack layout as sender.
            tapGestureRecognizer.Tapped += root.MenuItemTapGestureRecognizer_Tapped;
            stackLayout1.GestureRecognizers.Add(tapGestureRecognizer);

            Frame frame = new Frame();
            // ClassId takes the item's FrameID, so the frame carries an identifier from the data.
            frame.SetBinding(Element.ClassIdProperty, "FrameID");
            frame.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrame");
            frame.SetBinding(VisualElement.BackgroundColorProperty, "BoxColor");
            // A false HasPrivilage hides only the frame. The caption label below stays visible.
            frame.SetBinding(VisualElement.IsVisibleProperty, "HasPrivilage");

            Image image = new Image();
            image.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");
            image.Aspect = Aspect.AspectFit;
            image.VerticalOptions = LayoutOptions.Center;
            image.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);

            FontImageSource fontSource1 = new FontImageSource();
            // The glyph comes from IconText and is drawn in white with the icon font over the
            // bound BoxColor.
            fontSource1.SetBinding(FontImageSource.GlyphProperty, "IconText");
            fontSource1.Color = Colors.White;
            fontSource1.FontFamily = "LANVANORIcon";
            image.Source = fontSource1;
            frame.Content = image;
            stackLayout1.Children.Add(frame);

            Label label = new Label();
            label.SetBinding(Label.TextProperty, "TextDescription");
            label.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrameBottomText");
            stackLayout1.Children.Add(label);
            return stackLayout1;
        }
    }
}
