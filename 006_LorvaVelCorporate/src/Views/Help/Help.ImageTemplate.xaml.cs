/*
 * Builds the view for each carousel item on the Help page: a transparent border that fills its
 * space and holds an image scaled to fit.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Help {
    public partial class Help : ContentPage {

        private sealed partial class HelpImageTemplate {
            // Set by InitializeComponent, which builds the carousel with this template.
            internal object[] parentValues;
            internal Help root;

            /// <summary>
            /// Each call creates fresh views, so no two items share an Image or Border.
            /// </summary>
            internal object LoadDataTemplate() {
                var image = new Image {
                    Aspect = Aspect.AspectFit
                };
                // The path is resolved against each item's binding context, so items need an
                // imageSource value.
                image.SetBinding(Image.SourceProperty, "imageSource");
                var border = new Border {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Colors.Transparent,
                    Margin = new Thickness(0.0),
                    Content = image
                };
                // The border is the item's root view.
                return border;
            }
        }
    }
}
