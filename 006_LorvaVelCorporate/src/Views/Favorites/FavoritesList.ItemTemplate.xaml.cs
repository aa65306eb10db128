/*
 * Builds, in code, the row cell for a favorites list: a transparent tappable strip holding a
 * rounded, shadowed white card with a three-column grid. The columns hold a round badge, the name
 * and detail labels, and an option button. Item values come from bindings on TagColor, TagText,
 * Tag, Name, TagType and ToTransferType. FindStaticResource supplies sizes and colours once, while
 * SetDynamicResource values follow later resource changes. Tapping the row raises
 * TapGestureRecognizer_Tapped_1 and clicking the button raises ListItem_Tapped, both on this page.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Favorites
{
    public partial class FavoritesList : Microsoft.Maui.Controls.ContentPage, Microsoft.Maui.Controls.IQueryAttributable
    {
        /// <summary>
        /// Looks in the page's own resources first and falls back to the application's dictionary,
        /// so a page-level key overrides an app-wide one; a key found in neither fails in the
        /// application dictionary's indexer rather than returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call builds a new, independent cell, so every row gets its own controls and event
        /// subscriptions.
        /// </summary>
        private ViewCell CreateFavoriteItemCell()
        {
            var cell = new ViewCell();
            // Each cell gets its own name scope because every row registers the same names
            // ("labelTemplateName", "option" and so on), and registering a name twice in one scope
            // throws.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);

            var root = new StackLayout
            {
                Spacing = 0d,
                Padding = new Thickness(0d),
                BackgroundColor = Colors.Transparent
            };
            // The gesture sits on the outer stack, so a tap anywhere on the row, margins included,
            // reaches TapGestureRecognizer_Tapped_1.
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += TapGestureRecognizer_Tapped_1;
            root.GestureRecognizers.Add(tapGesture);

            var card = new Border
            {
                Padding = new Thickness(0d, 5d, 0d, 5d),
                Margin = new Thickness(10d, 5d, 10d, 5d),
                BackgroundColor = Colors.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10d) },
                Shadow = new Shadow
                {
                    Brush = new SolidColorBrush(Colors.Black),
                    Offset = new Point(0d, 5d),
                    Radius = 10f,
                    Opacity = 0.3f
                }
            };

            // Layout is one row of height Size60; the (double) casts require those resources to be
            // stored as doubles, and a boxed int would throw InvalidCastException.
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                ColumnSpacing = 0d,
                RowSpacing = 0d
            };
            // Size60 is a double resource (SharedStyles); the row and column take it as an absolute length.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength((double)FindStaticResource("Size60")) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength((double)FindStaticResource("Size60")) });
            // The star columns split what remains after the fixed first column in a 7:2 ratio; for
            // example 300 units left gives about 233 for details and 67 for the option column.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

            // Badge column
            var badgeStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(10d, 0d, 0d, 0d)
            };
            Grid.SetRow(badgeStack, 0);
            Grid.SetColumn(badgeStack, 0);

            // A corner radius of 50 is more than half of a Size40 side (for example 40), so the
            // border is drawn as a circle.
            var tagBorder = new Border
            {
                WidthRequest = (double)FindStaticResource("Size40"),
                HeightRequest = (double)FindStaticResource("Size40"),
                Padding = new Thickness(0d),
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(50d) }
            };
            tagBorder.SetBinding(VisualElement.BackgroundColorProperty, "TagColor");
            // Row visibility of the text badge follows the item's TagText value.
            tagBorder.SetBinding(VisualElement.IsVisibleProperty, "TagText");

            var labelTemplateName = new Label
            {
                StyleId = "labelTemplateName",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.None
            };
            ((INameScope)nameScope).RegisterName("labelTemplateName", labelTemplateName);
            labelTemplateName.SetBinding(Label.TextProperty, "Tag");
            // Font size is a dynamic resource and updates if Size16 changes, whereas the white
            // text colour below is read once when the cell is built.
            labelTemplateName.SetDynamicResource(Label.FontSizeProperty, "Size16");
            labelTemplateName.SetValue(Label.TextColorProperty, FindStaticResource("white"));
            tagBorder.Content = labelTemplateName;
            badgeStack.Children.Add(tagBorder);

            // The image badge shares the Tag binding with the text badge but starts hidden, and
            // this method never makes it visible.
            var imageBorder = new Border
            {
                WidthRequest = (double)FindStaticResource("Size40"),
                HeightRequest = (double)FindStaticResource("Size40"),
                Padding = new Thickness(0d),
                IsVisible = false,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(50d) }
            };
            var tagImage = new Image();
            tagImage.SetBinding(Image.SourceProperty, "Tag");
            imageBorder.Content = tagImage;
            badgeStack.Children.Add(imageBorder);
            grid.Children.Add(badgeStack);

            // Details column
            var detailsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10d, 0d, 0d, 0d)
            };
            Grid.SetRow(detailsStack, 0);
            Grid.SetColumn(detailsStack, 1);

            var nameLabel = new Label
            {
                FontFamily = "SourceSansProSemibold",
                FontAttributes = FontAttributes.None,
                TextColor = Colors.Black,
                IsVisible = true
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
            detailsStack.Children.Add(nameLabel);

            var labelTagType = new Label
            {
                StyleId = "labelTagType",
                IsVisible = true
            };
            ((INameScope)nameScope).RegisterName("labelTagType", labelTagType);
            labelTagType.SetBinding(Label.TextProperty, "TagType");
            // The field_title style is applied first; the TextColor set afterwards is a local
            // value, so it wins over any colour the style sets.
            labelTagType.SetDynamicResource(VisualElement.StyleProperty, "field_title");
            labelTagType.Padding = new Thickness(0d);
            labelTagType.SetValue(Label.TextColorProperty, FindStaticResource("greyishBrown"));
            detailsStack.Children.Add(labelTagType);

            var labelTemplateNumber = new Label
            {
                StyleId = "labelTemplateNumber",
                IsVisible = false
            };
            ((INameScope)nameScope).RegisterName("labelTemplateNumber", labelTemplateNumber);
            // This label is bound to ToTransferType but is created hidden.
            labelTemplateNumber.SetBinding(Label.TextProperty, "ToTransferType");
            labelTemplateNumber.SetDynamicResource(VisualElement.StyleProperty, "field_title");
            labelTemplateNumber.Padding = new Thickness(0d);
            labelTemplateNumber.SetValue(Label.TextColorProperty, FindStaticResource("greyishBrown"));
            detailsStack.Children.Add(labelTemplateNumber);
            grid.Children.Add(detailsStack);

            // Option column
            var optionStack = new StackLayout
            {
                Spacing = 0d,
                Margin = new Thickness(0d, 0d, 0d, 0d),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(optionStack, 0);
            Grid.SetColumn(optionStack, 2);

            var option = new Button
            {
                StyleId = "option",
                Margin = new Thickness(0d),
                Text = "t"
            };
            ((INameScope)nameScope).RegisterName("option", option);
            // Colours and border set after the dynamic style are local values, so they take
            // precedence over the screen_icon_button setters.
            option.SetDynamicResource(VisualElement.StyleProperty, "screen_icon_button");
            option.SetDynamicResource(Button.FontSizeProperty, "Size20");
            option.TextColor = Colors.Black;
            option.BorderColor = Colors.White;
            option.BorderWidth = 0d;
            // The button's Clicked goes to ListItem_Tapped, a separate path from the row tap.
            option.Clicked += ListItem_Tapped;
            option.BackgroundColor = Colors.White;
            optionStack.Children.Add(option);
            grid.Children.Add(optionStack);

            // The tree is assembled inside out: grid into card, card into root, root as the cell's
            // view.
            card.Content = grid;
            root.Children.Add(card);
            cell.View = root;
            return cell;
        }
    }
}
