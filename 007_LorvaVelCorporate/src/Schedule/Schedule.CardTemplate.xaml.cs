/*
 * Builds, in code, the visual tree for one schedule entry: a ViewCell holding a rounded white card
 * whose four-row grid shows payment type with an options button, next payment date with status,
 * frequency with amount, and remarks. Each call produces a fresh cell with its own name scope, so
 * the same element name can be registered once per cell. Text, visibility and the status colour
 * come from bindings against whatever item the cell is bound to. Styles and other colours come
 * from dynamic resource keys, so both can change after the tree is built. Taps on the card body
 * and clicks on the options button go to two separate handlers on root.
 */
using LorvaVel.Corporate.ViewModel.Schedule;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Schedule;

public partial class Schedule : ContentPage, IQueryAttributable
{
    private sealed partial class hq
    {
        /// <summary>
        /// Constructs every element and wires its bindings, resources and event handlers, then
        /// nests the elements from the inside out and returns the finished ViewCell typed as
        /// object. Nothing is cached, so each call yields an independent tree with its own event
        /// subscriptions.
        /// </summary>
        internal object LoadDataTemplate()
        {
            ViewCell viewcell0 = new ViewCell();
            // A per-cell scope keeps the name registered for the options button from clashing with
            // the same name in sibling cells built by other calls.
            NameScope scope = new NameScope();
            NameScope.SetNameScope(viewcell0, scope);

            StackLayout stacklayout0 = new StackLayout
            {
                Spacing = 0d,
                Margin = new Thickness(0d),
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Colors.Transparent
            };

            // The 5 margin on every side keeps the card off the cell edges. The shadow is black at
            // 0.3 opacity, shifted 5 down with a blur radius of 10. Horizontal space for the
            // content is the cell width minus 30 (5 margin plus 10 padding on each side), so a
            // 360-wide cell leaves 330.
            Border border0 = new Border
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10d, 15d, 10d, 10d),
                Margin = new Thickness(5d, 5d, 5d, 5d),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.Start,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7d) },
                Shadow = new Shadow
                {
                    Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                    Offset = new Point(0d, 5d),
                    Radius = 10f,
                    Opacity = 0.3f
                }
            };

            StackLayout stacklayout1 = new StackLayout
            {
                Spacing = 0d,
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // The four Auto rows size to their content with 5 between them, and the single star
            // column spans the full card width.
            Grid grid0 = new Grid
            {
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0d,
                RowSpacing = 5d,
                Padding = new Thickness(0d, 0d)
            };
            // The tap recognizer sits on the whole grid, so a tap anywhere in the four rows
            // reaches ItemTapGestureRecognizer_Tapped on root. A subscription is added for every
            // cell this method builds.
            TapGestureRecognizer tapgesturerecognizer0 = new TapGestureRecognizer();
            tapgesturerecognizer0.Tapped += root.ItemTapGestureRecognizer_Tapped;
            grid0.GestureRecognizers.Add(tapgesturerecognizer0);

            // Row 0: payment type and options button
            StackLayout stacklayout2 = new StackLayout { Spacing = 0d };
            Grid.SetRow(stacklayout2, 0);
            Grid.SetColumn(stacklayout2, 0);

            Grid grid1 = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0d,
                RowSpacing = 0d,
                Padding = new Thickness(0d),
                VerticalOptions = LayoutOptions.Start
            };
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The 0.7 and 0.3 star widths split the row 70/30. With 330 available, the payment
            // type label gets 231 and the button column gets 99.
            grid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });
            grid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });

            Label label0 = new Label
            {
                Padding = new Thickness(0d, 0d, 0d, 0d),
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetRow(label0, 0);
            Grid.SetColumn(label0, 0);
            // Binding paths are plain strings resolved against the cell's BindingContext at
            // runtime. If an item property is renamed, the label is left empty instead of failing
            // when the tree is built.
            label0.SetBinding(Label.TextProperty, "PaymentType");
            // Both the colour and the style are set as dynamic resources. The colour set here is a
            // local value, so it wins over any TextColor the style sets.
            label0.SetDynamicResource(Label.TextColorProperty, "blurple");
            label0.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
            grid1.Children.Add(label0);

            StackLayout stacklayout3 = new StackLayout
            {
                Spacing = 0d,
                Margin = new Thickness(0d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(stacklayout3, 0);
            Grid.SetColumn(stacklayout3, 1);

            // The single character "t" is drawn as a glyph from the LANVANORIcon font. The text
            // and the font family must change together.
            Button button0 = new Button
            {
                Text = "t",
                WidthRequest = 30d,
                HeightRequest = 20d,
                FontFamily = "LANVANORIcon",
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                BorderColor = Colors.Transparent,
                BorderWidth = 0d,
                BackgroundColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };
            ((INameScope)scope).RegisterName("option", button0);
            // StyleId receives the registered name only when nothing has set it yet, so a StyleId
            // that is already present is kept.
            if (button0.StyleId == null)
            {
                button0.StyleId = "option";
            }
            button0.SetDynamicResource(Button.FontSizeProperty, "Size20");
            button0.SetDynamicResource(Button.TextColorProperty, "blurple");
            // The button's visibility follows the item's IsThreeDotVisible. When the button is
            // hidden, its 0.3 star column still keeps its width, so the payment type label does
            // not widen.
            button0.SetBinding(VisualElement.IsVisibleProperty, "IsThreeDotVisible");
            // Clicks go to OptionDots_Tapped, a handler separate from the card-wide tap handler.
            button0.Clicked += root.OptionDots_Tapped;
            stacklayout3.Children.Add(button0);
            grid1.Children.Add(stacklayout3);
            stacklayout2.Children.Add(grid1);
            grid0.Children.Add(stacklayout2);

            // Row 1: next payment date and status
            StackLayout stacklayout4 = new StackLayout
            {
                Spacing = 0d,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(stacklayout4, 1);
            Grid.SetColumn(stacklayout4, 0);

            Label label1 = new Label
            {
                TextColor = Colors.Gray,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0d, 0d, 0d, 0d)
            };
            label1.SetBinding(Label.TextProperty, "NextPaymentDate");
            label1.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");
            // When IsNextPaymentVisible is false the date label is hidden, and the status label,
            // set to EndAndExpand, still sits at the right edge of the row.
            label1.SetBinding(VisualElement.IsVisibleProperty, "IsNextPaymentVisible");
            stacklayout4.Children.Add(label1);

            Label label2 = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = Colors.Transparent,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start
            };
            label2.SetBinding(Label.TextProperty, "Status");
            label2.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            // The status colour is bound per item to TransactionSStatusColor rather than taken
            // from a resource, so each entry can show its own colour.
            label2.SetBinding(Label.TextColorProperty, "TransactionSStatusColor");
            stacklayout4.Children.Add(label2);
            grid0.Children.Add(stacklayout4);

            // Row 2: frequency and amount
            StackLayout stacklayout5 = new StackLayout
            {
                Spacing = 0d,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(stacklayout5, 2);
            Grid.SetColumn(stacklayout5, 0);

            Label label3 = new Label
            {
                BackgroundColor = Colors.Transparent,
                TextColor = Colors.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0d, 0d, 0d, 0d)
            };
            label3.SetBinding(Label.TextProperty, "Frequency");
            label3.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            stacklayout5.Children.Add(label3);

            // EndAndExpand makes this inner stack take the row width left after the frequency
            // label and align to its end. This keeps the amount on the right however long the
            // frequency text is.
            StackLayout stacklayout6 = new StackLayout
            {
                Spacing = 5d,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Colors.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End
            };

            Label label4 = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start
            };
            label4.SetBinding(Label.TextProperty, "TransactionAmountDisplay");
            label4.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_bold");
            // The text colour is looked up under the resource key Black. If that key is not found,
            // the label keeps the colour it would otherwise have.
            label4.SetDynamicResource(Label.TextColorProperty, "Black");
            stacklayout6.Children.Add(label4);
            stacklayout5.Children.Add(stacklayout6);
            grid0.Children.Add(stacklayout5);

            // Row 3: remarks
            StackLayout stacklayout7 = new StackLayout
            {
                Padding = new Thickness(0d, 0d, 0d, 0d),
                Spacing = 0d
            };
            Grid.SetRow(stacklayout7, 3);
            Grid.SetColumn(stacklayout7, 0);

            // The remarks label is aligned top-left. Longer remarks make Auto row 3, and with it
            // the whole card, grow taller.
            Label label5 = new Label
            {
                BackgroundColor = Colors.Transparent,
                TextColor = Colors.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0d, 0d, 0d, 0d)
            };
            label5.SetBinding(Label.TextProperty, "Remarks");
            label5.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            stacklayout7.Children.Add(label5);
            grid0.Children.Add(stacklayout7);

            // Assembly runs from the innermost element outward: the grid goes into the inner
            // stack, the stack becomes the Border content, the Border goes into the outer stack,
            // and the outer stack becomes the cell's View.
            stacklayout1.Children.Add(grid0);
            border0.Content = stacklayout1;
            stacklayout0.Children.Add(border0);
            viewcell0.View = stacklayout0;
            return viewcell0;
        }
    }
}
