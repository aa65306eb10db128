/*
 * Builds in code the row template for a list of supporting documents on the payment page. Each row
 * is a two-column grid with a tappable browse tile on the left and a rounded remove button on the
 * right. Every per-row value is bound by property name to the item the row displays, including its
 * icon, placeholder text, style, ids and button visibility. Tapping the tile calls
 * BrowseDocuments_Tapped, and clicking the button calls DeleteUploadedDocument_Tapped. Both are
 * methods of this class, shared by all rows.
 */
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

public partial class Payment : ContentPage, IQueryAttributable
{
       /// <summary>
       /// Each call creates new controls and new handler subscriptions, so every row gets its own
       /// tree. The bindings resolve against whatever BindingContext the returned root receives.
       /// </summary>
       private object LoadDataTemplate()
        {
            StackLayout mainStackLayout = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // Two Star columns split the row width in equal halves. The single Auto row takes the
            // height of the taller column.
            Grid mainGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            StackLayout browseColumnLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // These attached values put the browse column in the left half of mainGrid; the
            // Children.Add call further down only inserts it.
            Grid.SetRow(browseColumnLayout, 0);
            Grid.SetColumn(browseColumnLayout, 0);

            // Browse button frame on the left
            Frame browseFrame = new Frame
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0, 10, 0, 10),
                BackgroundColor = Colors.White
            };
            // The style comes from each item, but locally set values such as Padding, Margin and
            // BackgroundColor take precedence over matching setters in that style.
            browseFrame.SetBinding(VisualElement.StyleProperty, "boxStyle");
            // Binding FrameID into ClassId lets a handler that serves every row read a per-item
            // value from the tapped element.
            browseFrame.SetBinding(Element.ClassIdProperty, "FrameID");
            // A dynamic resource lets the tile width follow later changes to the SuportDocWidth
            // resource. If that key is absent, no width is requested.
            browseFrame.SetDynamicResource(VisualElement.WidthRequestProperty, "SuportDocWidth");

            var tapGestureRecognizer = new TapGestureRecognizer();
            // All rows subscribe the same method, so the sender is what tells rows apart.
            tapGestureRecognizer.Tapped += BrowseDocuments_Tapped;
            browseFrame.GestureRecognizers.Add(tapGestureRecognizer);

            // Browse button stack layout
            StackLayout browseInnerStackLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // This ClassId is a fixed string, so it is identical on every row, unlike the bound
            // ids.
            StackLayout browseStackLayout = new StackLayout
            {
                Spacing = 0,
                ClassId = "cameraIcon",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            FontImageSource browseIconSource = new FontImageSource
            {
                FontFamily = "LANVANORIcon",
                Color = Colors.Black,
                Size = 42
            };
            // The glyph comes from each entry, so it must exist in the LANVANORIcon font.
            browseIconSource.SetBinding(FontImageSource.GlyphProperty, "iconUnicode");

            Image browseImage = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 10, 0, 0),
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = browseIconSource
            };

            Label browseLabel = new Label
            {
                TextColor = Colors.Black,
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 10, 10, 10),
                VerticalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.End,
                FontFamily = "SourceSansProSemibold"
            };
            browseLabel.SetBinding(Label.TextProperty, "docplaceHolder");
            // Font size is looked up by resource key, so it updates if Size14 is replaced at
            // runtime.
            browseLabel.SetDynamicResource(Label.FontSizeProperty, "Size14");

            browseStackLayout.Children.Add(browseImage);
            browseStackLayout.Children.Add(browseLabel);
            browseInnerStackLayout.Children.Add(browseStackLayout);
            browseFrame.Content = browseInnerStackLayout;
            browseColumnLayout.Children.Add(browseFrame);
            mainGrid.Children.Add(browseColumnLayout);

            StackLayout mainStackLayout1 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(mainStackLayout1, 0);
            // The remove area goes in the right half, on the same single row as the browse tile.
            Grid.SetColumn(mainStackLayout1, 1);

            // Document upload frame on the right
            Frame docUploadFrame = new Frame
            {
                Margin = new Thickness(0, 0, 10, 0),
                Padding = new Thickness(10, 0, 10, 0),
                HeightRequest = 24,
                CornerRadius = 12,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Colors.White
            };
            docUploadFrame.SetBinding(VisualElement.StyleProperty, "boxStyle");
            docUploadFrame.SetBinding(Element.ClassIdProperty, "FrameID");
            // When the item's isremoveBtnVisible is false, the whole remove frame is hidden,
            // button included.
            docUploadFrame.SetBinding(VisualElement.IsVisibleProperty, "isremoveBtnVisible");
            docUploadFrame.SetDynamicResource(Microsoft.Maui.Controls.Frame.BorderColorProperty, "lipstick");

            // TextColor is read once, when the row is built. The frame border, by contrast, tracks
            // the lipstick resource dynamically, so a later change to that resource recolours the
            // border but not this text.
            Button removeButton = new Button
            {
                Text = BankFlexResx.label_remove,
                TextColor = (Color)Application.Current.Resources["lipstick"],
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The button has its own id from btnClassID, separate from the FrameID bound on the
            // frames.
            removeButton.SetBinding(Element.ClassIdProperty, "btnClassID");

            removeButton.Clicked += DeleteUploadedDocument_Tapped;
            docUploadFrame.Content = removeButton;

            mainStackLayout1.Children.Add(docUploadFrame);
            mainGrid.Children.Add(mainStackLayout1);
            // Only the outer StackLayout is returned; the grid and both columns are nested inside
            // it.
            mainStackLayout.Children.Add(mainGrid);
            return mainStackLayout;
        }
}
