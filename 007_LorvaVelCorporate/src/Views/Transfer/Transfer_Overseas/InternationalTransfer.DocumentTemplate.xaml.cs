/*
 * Builds the item template for one supporting-document row on the international transfer page.
 * Each row is a two-column grid: the left cell is a tappable frame with a bound icon glyph and
 * placeholder text, and the right cell is a frame holding a remove button. Every per-row
 * difference comes from bindings on the item: style, ClassId values, glyph, text and remove-button
 * visibility. Taps on the frame go to BrowseDocuments_Tapped and button clicks go to
 * DeleteUploadedDocument_Tapped, and each sender carries a ClassId bound from its item.
 */
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

public partial class InternationalTransfer : ContentPage, IQueryAttributable
{
        /// <summary>
        /// Template of one supporting document row
        /// </summary>
        /// <returns></returns>
        private DataTemplate DocumentContainerDesign()
        {
            // The factory lambda runs for each realized item, so every row gets fresh controls and
            // its own event subscriptions; rows share only the handler methods.
            return new DataTemplate(() =>
            {
                // Initial container
                var stackContainer = new StackLayout
                {
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                var gridContainer = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                };
                // One Auto row sizes to the taller cell, and two equal Star columns split the
                // width in half. For example, a 360-unit row gives 180 units to each side.
                gridContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gridContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                gridContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var documentFrameContainer = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                // Column 0 holds the browse frame.
                Grid.SetRow(documentFrameContainer, 0);
                Grid.SetColumn(documentFrameContainer, 0);

                // Frame container
                var frame = new Frame
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 10, 0, 0),
                    BackgroundColor = Colors.White,
                };
                // Width follows the "SuportDocWidth" dynamic resource and updates whenever that
                // resource changes.
                frame.SetDynamicResource(WidthRequestProperty, "SuportDocWidth");
                // Style and ClassId are bound per item, so the tap handler receives a frame whose
                // ClassId equals that item's FrameID.
                frame.SetBinding(StyleProperty, "boxStyle");
                frame.SetBinding(ClassIdProperty, "FrameID");

                var tapGesture = new TapGestureRecognizer();
                // Subscribed inside the factory, so each template instance wires its own frame to
                // the shared handler.
                tapGesture.Tapped += BrowseDocuments_Tapped;
                frame.GestureRecognizers.Add(tapGesture);

                var browseDocContainer = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                // This ClassId is a fixed literal, so it is the same in every row, unlike the
                // bound ClassIds.
                var iconAlignContainer = new StackLayout
                {
                    Spacing = 0,
                    ClassId = "cameraIcon",
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var iconSource = new FontImageSource()
                {
                    FontFamily = "BREDAPPIcon",
                    Color = Colors.Black,
                    Size = 40,
                };
                // The glyph comes from the item's iconUnicode and is drawn in the BREDAPPIcon font
                // at size 40.
                iconSource.SetBinding(FontImageSource.GlyphProperty, "iconUnicode");

                var cameraIcon = new Image
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Source = iconSource
                };
                iconAlignContainer.Children.Add(cameraIcon);

                var label = new Label
                {
                    FontFamily = "SourceSansProSemibold",
                    TextColor = Colors.Black,
                    Padding = new Thickness(10),
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 0),
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    VerticalTextAlignment = TextAlignment.End
                };
                label.SetDynamicResource(Label.FontSizeProperty, "Size14");
                // Text comes from the item's docplaceHolder, and the font size follows the
                // "Size14" dynamic resource.
                label.SetBinding(Label.TextProperty, "docplaceHolder");

                // The controls nest from the inside out: icon and label, then their container,
                // then the frame, and finally the grid's column 0 cell.
                iconAlignContainer.Children.Add(label);
                browseDocContainer.Children.Add(iconAlignContainer);
                frame.Content = browseDocContainer;
                documentFrameContainer.Children.Add(frame);
                gridContainer.Children.Add(documentFrameContainer);

                var leftLabelFrame = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                };
                Grid.SetRow(leftLabelFrame, 0);
                // Despite its name, this container sits in the right-hand column 1.
                Grid.SetColumn(leftLabelFrame, 1);

                // Remove button container
                var removeControlFrame = new Frame
                {
                    CornerRadius = 12,
                    HeightRequest = 24,
                    Margin = new Thickness(0, 0, 10, 0),
                    Padding = new Thickness(10, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Colors.White,
                };
                // The remove frame uses the same boxStyle and FrameID bindings as the browse
                // frame. Its border follows the "lipstick" resource, and it is shown only while
                // the item's isremoveBtnVisible is true.
                removeControlFrame.SetBinding(StyleProperty, "boxStyle");
                removeControlFrame.SetDynamicResource(Frame.BorderColorProperty, "lipstick");
                removeControlFrame.SetBinding(ClassIdProperty, "FrameID");
                removeControlFrame.SetBinding(IsVisibleProperty, "isremoveBtnVisible");

                var deleteButton = new Button
                {
                    Text = DraraRiaResx.label_remove,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Colors.Transparent
                };
                // The button's ClassId binds to btnClassID, a different item property from the
                // frame's FrameID.
                deleteButton.SetBinding(ClassIdProperty, "btnClassID");
                // The page resources are checked first, then the application resources. The colour
                // is copied once with SetValue rather than linked, so later changes to "lipstick"
                // reach the border but not this text. If neither dictionary has the key, the
                // default text colour stays.
                if (Resources.TryGetValue("lipstick", out var lipstick)
                    || (Application.Current?.Resources.TryGetValue("lipstick", out lipstick) ?? false))
                {
                    deleteButton.SetValue(Button.TextColorProperty, lipstick);
                }
                deleteButton.Clicked += DeleteUploadedDocument_Tapped;

                removeControlFrame.Content = deleteButton;
                leftLabelFrame.Children.Add(removeControlFrame);

                gridContainer.Children.Add(leftLabelFrame);

                stackContainer.Children.Add(gridContainer);

                // The root returned is the zero-spacing outer StackLayout wrapping the grid.
                return stackContainer;
            });
        }
}
