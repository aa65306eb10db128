/*
 * Builds, in code, the visual tree for one transaction row of the account details page and returns
 * it as a ViewCell. The cell holds a padded stack, a white rounded Border with a soft shadow, and
 * inside it a two-row grid: the icon and service description on top, and the amount with its
 * currency right-aligned below. Text, glyph, icon colour and money styles are bound by property
 * name to whatever item becomes the cell's binding context. Sizes and the title style come from
 * resources, looked up on the page first and then on the application. Taps go to the page's
 * transactionDetails_Tapped handler, so the template needs the owning page when it is constructed.
 */
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountDetails : ContentPage, IQueryAttributable
{
    private sealed class TransactionDetailsTemplate
    {
        /// <summary>
        /// The owning page, used both for resource lookup and as the target of the tap handler;
        /// LoadDataTemplate dereferences it, so a null page fails on the first call.
        /// </summary>
        private readonly AccountDetails root;

        public TransactionDetailsTemplate(AccountDetails root)
        {
            this.root = root;
        }

        /// <summary>
        /// Looks in the page's own ResourceDictionary first and falls back to the application's, so
        /// a key defined on the page shadows the same key at application level. The value is read
        /// once, at call time; unlike SetDynamicResource, a later change to the resource does not
        /// reach controls that were given this value.
        /// </summary>
        private object FindResource(string key)
        {
            if (root.Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call creates a fresh, unshared object graph and returns a new ViewCell, so no
        /// control is reused across rows. All objects are created first, then configured from the
        /// outer layout inwards, and finally nested innermost to outermost.
        /// </summary>
        internal System.Object LoadDataTemplate()
        {
            var roundRectangle = new Microsoft.Maui.Controls.Shapes.RoundRectangle();
            var shadow = new Shadow();
            var rowDefinition = new RowDefinition();
            var rowDefinition2 = new RowDefinition();
            var columnDefinition = new ColumnDefinition();
            var columnDefinition2 = new ColumnDefinition();
            var fontImageSource = new FontImageSource();
            var image = new Image();
            var label = new Label();
            var stackLayout = new StackLayout();
            var rowDefinition3 = new RowDefinition();
            var columnDefinition3 = new ColumnDefinition();
            var columnDefinition4 = new ColumnDefinition();
            var label2 = new Label();
            var label3 = new Label();
            var grid = new Grid();
            var stackLayout2 = new StackLayout();
            var grid2 = new Grid();
            var stackLayout3 = new StackLayout();
            var border = new Border();
            var stackLayout4 = new StackLayout();
            var viewCell = new ViewCell();
            viewCell.StyleId = "transactionDetails";
            // Every cell built here subscribes to the same page handler; the handler receives the
            // tapped ViewCell as sender, whose binding context is the row's item.
            viewCell.Tapped += root.transactionDetails_Tapped;
            stackLayout4.SetValue(StackLayout.SpacingProperty, (Double)0.000000);
            stackLayout4.SetValue(View.MarginProperty, new Thickness((Double)0.000000));
            stackLayout4.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            // The 10-unit horizontal and 5-unit vertical padding leaves room around each card, so
            // neighbouring rows and their shadows do not touch.
            stackLayout4.SetValue(StackLayout.PaddingProperty, new Thickness(10.000000, 5.000000, 10.000000, 5.000000));
            border.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            border.SetValue(Border.PaddingProperty, new Thickness((Double)0.000000));
            border.SetValue(View.MarginProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            border.SetValue(VisualElement.BackgroundColorProperty, global::Microsoft.Maui.Graphics.Colors.White);
            border.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            // All four corners are rounded by 7, and the Border clips its content to this shape.
            roundRectangle.SetValue(Microsoft.Maui.Controls.Shapes.RoundRectangle.CornerRadiusProperty, new CornerRadius(7.000000, 7.000000, 7.000000, 7.000000));
            border.SetValue(Border.StrokeShapeProperty, roundRectangle);
            // The shadow is opaque black, but the 0.3 opacity set below makes it a light grey
            // haze; it is offset 5 units downwards with a blur radius of 10.
            shadow.SetValue(Shadow.BrushProperty, new SolidColorBrush(new Color((Single)0.000000, (Single)0.000000, (Single)0.000000, (Single)1.000000)));
            shadow.SetValue(Shadow.OffsetProperty, new Point(0.000000, 5.000000));
            shadow.SetValue(Shadow.RadiusProperty, (Single)10.000000);
            shadow.SetValue(Shadow.OpacityProperty, (Single)0.300000);
            border.SetValue(VisualElement.ShadowProperty, shadow);
            stackLayout3.SetValue(StackLayout.SpacingProperty, (Double)0.000000);
            stackLayout3.SetValue(StackLayout.PaddingProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            stackLayout3.SetValue(View.MarginProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            stackLayout3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
            stackLayout3.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            // This blue shows only as a thin strip: grid2 sits inside it with an 8-unit left
            // margin and a white background, so the visible result is an 8-unit blue bar on the
            // card's left edge.
            stackLayout3.SetValue(VisualElement.BackgroundColorProperty, new Color(0.24313726f, 0.5411765f, 0.93333334f, 1f));
            grid2.SetValue(Grid.RowSpacingProperty, (Double)0.000000);
            grid2.SetValue(Grid.ColumnSpacingProperty, (Double)0.000000);
            grid2.SetValue(View.MarginProperty, new Thickness(8.000000, 0.000000, 0.000000, 0.000000));
            grid2.SetValue(Grid.PaddingProperty, new Thickness(0.000000, 5.000000, 0.000000, 5.000000));
            grid2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            grid2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
            grid2.SetValue(VisualElement.BackgroundColorProperty, global::Microsoft.Maui.Graphics.Colors.White);
            // Both rows size to their content; the top row holds the icon and description, and the
            // bottom row holds the amount.
            rowDefinition.SetValue(RowDefinition.HeightProperty, GridLength.Auto);
            ((DefinitionCollection<RowDefinition>)grid2.GetValue(Grid.RowDefinitionsProperty)).Add(rowDefinition);
            rowDefinition2.SetValue(RowDefinition.HeightProperty, GridLength.Auto);
            ((DefinitionCollection<RowDefinition>)grid2.GetValue(Grid.RowDefinitionsProperty)).Add(rowDefinition2);
            // The icon column's width is read once from "Size40" and does not follow later changes
            // to that resource.
            var resourceValue = FindResource("Size40");
            // The resource holds a number (a size) or a binding; only the number is turned into a
            // GridLength.
            columnDefinition.SetValue(ColumnDefinition.WidthProperty, (!(resourceValue is BindingBase)) ? (object)new GridLength(Convert.ToDouble(resourceValue)) : resourceValue);
            ((DefinitionCollection<ColumnDefinition>)grid2.GetValue(Grid.ColumnDefinitionsProperty)).Add(columnDefinition);
            // The star column takes all width left over after the fixed icon column.
            columnDefinition2.SetValue(ColumnDefinition.WidthProperty, GridLength.Star);
            ((DefinitionCollection<ColumnDefinition>)grid2.GetValue(Grid.ColumnDefinitionsProperty)).Add(columnDefinition2);
            image.SetValue(Grid.RowProperty, 0);
            image.SetValue(Grid.ColumnProperty, 0);
            image.SetValue(View.MarginProperty, new Thickness(8.000000, 8.000000, 0.000000, 0.000000));
            // WidthRequest follows "Size30" dynamically, so the icon resizes if that resource is
            // replaced at runtime.
            image.SetDynamicResource(VisualElement.WidthRequestProperty, "Size30");
            image.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            image.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
            // The glyph and its colour come from the item itself, so every transaction can show
            // its own icon; the glyph only renders if the "LanvaTix" font is registered with the
            // app.
            fontImageSource.SetBinding(FontImageSource.GlyphProperty, "iconTxn");
            // The icon colour is also bound to the item, so rows can tint their icons differently.
            fontImageSource.SetBinding(FontImageSource.ColorProperty, "ICON_COLOR");
            fontImageSource.SetValue(FontImageSource.FontFamilyProperty, "LanvaTix");
            image.SetValue(Image.SourceProperty, fontImageSource);
            grid2.Children.Add(image);
            stackLayout.SetValue(Grid.RowProperty, 0);
            stackLayout.SetValue(Grid.ColumnProperty, 1);
            stackLayout.SetValue(StackLayout.SpacingProperty, (Double)0.000000);
            stackLayout.SetValue(View.MarginProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            stackLayout.SetValue(StackLayout.PaddingProperty, new Thickness(5.000000, 5.000000, 5.000000, 0.000000));
            stackLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            stackLayout.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            label.SetBinding(Label.TextProperty, "SERVICE_DESCRIPTION");
            label.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
            // Read once through FindResource, so the text colour does not update if "bluelabel"
            // changes later, while the style set above does.
            label.SetValue(Label.TextColorProperty, FindResource("bluelabel"));
            label.SetValue(Label.PaddingProperty, new Thickness(0.000000, 5.000000));
            stackLayout.Children.Add(label);
            grid2.Children.Add(stackLayout);
            stackLayout2.SetValue(Grid.RowProperty, 1);
            stackLayout2.SetValue(Grid.ColumnProperty, 0);
            // Spanning both columns lets the amount align against the card's full width rather
            // than only under the description.
            stackLayout2.SetValue(Grid.ColumnSpanProperty, 2);
            stackLayout2.SetValue(StackLayout.SpacingProperty, (Double)0.000000);
            stackLayout2.SetValue(View.MarginProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            // EndAndExpand on both axes pushes the amount block to the bottom-right corner of the
            // card.
            stackLayout2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            stackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.EndAndExpand);
            stackLayout2.SetValue(StackLayout.PaddingProperty, new Thickness(0.000000, 0.000000, 10.000000, 0.000000));
            grid.SetValue(Grid.RowSpacingProperty, (Double)0.000000);
            grid.SetValue(Grid.ColumnSpacingProperty, (Double)0.000000);
            grid.SetValue(VisualElement.BackgroundColorProperty, global::Microsoft.Maui.Graphics.Colors.White);
            grid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            ((Microsoft.Maui.Controls.Internals.IDynamicResourceHandler)rowDefinition3).SetDynamicResource(RowDefinition.HeightProperty, "Size50");
            ((DefinitionCollection<RowDefinition>)grid.GetValue(Grid.RowDefinitionsProperty)).Add(rowDefinition3);
            // The amount takes the star column and the currency the auto column, so the currency
            // keeps its natural width next to the amount. Because the grid itself is EndAndExpand,
            // the pair stays against the right edge.
            columnDefinition3.SetValue(ColumnDefinition.WidthProperty, GridLength.Star);
            ((DefinitionCollection<ColumnDefinition>)grid.GetValue(Grid.ColumnDefinitionsProperty)).Add(columnDefinition3);
            columnDefinition4.SetValue(ColumnDefinition.WidthProperty, GridLength.Auto);
            ((DefinitionCollection<ColumnDefinition>)grid.GetValue(Grid.ColumnDefinitionsProperty)).Add(columnDefinition4);
            label2.SetValue(Grid.RowProperty, 0);
            label2.SetValue(Grid.ColumnProperty, 0);
            label2.SetBinding(Label.TextProperty, "AMOUNTFORDISPLAY");
            // Each item supplies its own Style object through MONEY_STYLE, so different rows can
            // format their amounts differently.
            label2.SetBinding(VisualElement.StyleProperty, "MONEY_STYLE");
            label2.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Start);
            // A locally set font size takes precedence over any FontSize setter in the bound
            // style, so amounts stay at "Size18" whatever style the item provides.
            label2.SetDynamicResource(Label.FontSizeProperty, "Size18");
            label2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
            label2.SetValue(View.MarginProperty, new Thickness((Double)0.000000));
            label2.SetValue(Label.PaddingProperty, new Thickness(0.000000, 0.000000, 0.000000, 0.000000));
            grid.Children.Add(label2);
            label3.SetValue(Grid.RowProperty, 0);
            label3.SetValue(Grid.ColumnProperty, 1);
            label3.SetBinding(Label.TextProperty, "CURRENCY");
            // As with the amount, the currency's style comes from the item through CURRENCY_STYLE.
            label3.SetBinding(VisualElement.StyleProperty, "CURRENCY_STYLE");
            label3.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Start);
            label3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
            label3.SetDynamicResource(Label.FontSizeProperty, "Size18");
            label3.SetValue(View.MarginProperty, new Thickness((Double)0.000000));
            // The 5-unit padding on each side separates the currency from the amount and from the
            // card's right edge.
            label3.SetValue(Label.PaddingProperty, new Thickness(5.000000, 0.000000, 5.000000, 0.000000));
            grid.Children.Add(label3);
            stackLayout2.Children.Add(grid);
            grid2.Children.Add(stackLayout2);
            // The nesting runs from grid2 into the blue stack, then into the Border, then into the
            // outer padded stack, which becomes the cell's view.
            stackLayout3.Children.Add(grid2);
            border.SetValue(Border.ContentProperty, stackLayout3);
            stackLayout4.Children.Add(border);
            viewCell.View = stackLayout4;
            return viewCell;
        }
    }
}
