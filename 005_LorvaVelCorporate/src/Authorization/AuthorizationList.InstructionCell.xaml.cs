//using LorvaVel.Corporate.Models.Authorization; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Renderer;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
{
        /// <summary>
        /// Resolves the tapped row by position, so e.SelectedItemIndex must match the index of that
        /// row in InstructionsList.ItemsSource. The ItemsSource is expected to hold Instructions
        /// items that cast to InstructionObject. If the source is reordered or filtered without
        /// updating ItemIndex, the wrong instruction is chosen.
        /// </summary>
#if AUTHORIZATIONLIST_REPEATS // repeats AuthorizationList.AuthOperations.xaml.cs (the fuller copy)
        private void StackLayoutWithLogPressGesture_SingleTap(object sender, SelectedItemEventArgs e)
        {
            ((AuthorizationListViewModel)BindingContext).SelectedObjectCommand.Execute((Instructions.InstructionObject)InstructionsList.ItemsSource.Cast<Instructions>().ToList()[e.SelectedItemIndex]);
        }
#endif

        /// <summary>
        /// Uses the same index lookup as the single tap. A long press sends that instruction to
        /// StatusDetailsCommand instead of SelectedObjectCommand.
        /// </summary>
#if AUTHORIZATIONLIST_REPEATS // repeats AuthorizationList.AuthOperations.xaml.cs (the fuller copy)
        private void StackLayoutWithLogPressGesture_LongTap(object sender, SelectedItemEventArgs e)
        {
            ((AuthorizationListViewModel)BindingContext).StatusDetailsCommand.Execute((Instructions.InstructionObject)InstructionsList.ItemsSource.Cast<Instructions>().ToList()[e.SelectedItemIndex]);
        }
#endif

        /// <summary>
        /// Builds the template for one instruction row. Every binding here resolves against that
        /// row's item, not the page view model. The visual order, outermost first, is a shadowed
        /// Border holding a horizontal row with a colour bar on the left and a grid on the right.
        /// The grid wraps the gesture layout and the details.
        /// </summary>
        private ViewCell LoadInstructionCell()
        {
            var statusBar = new BoxView
            {
                WidthRequest = 10,
                ClassId = "InstructionStatus"
            };
            // The TwoWay mode lets the item receive colour changes made on the view side. Here
            // that side is the coloured status strip.
            statusBar.SetBinding(VisualElement.BackgroundColorProperty, "AuthorizationIconColor", BindingMode.TwoWay);

            var typeLabel = new Label
            {
                TextColor = Colors.Black,
                Padding = new Thickness(0, 5, 0, 0),
                VerticalTextAlignment = TextAlignment.Start
            };
            typeLabel.SetBinding(Label.TextProperty, "INSTRUCTION_TYPE_DISPLAY");
            typeLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_bold");
            // Type, date and beneficiary all bind to FONT_ATTRIBUTES, so one item property
            // switches all three between bold and regular. Only this binding is TwoWay.
            typeLabel.SetBinding(Label.FontAttributesProperty, "FONT_ATTRIBUTES", BindingMode.TwoWay);

            var dateLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 0)
            };
            dateLabel.SetBinding(Label.TextProperty, "INSTRUCTION_DATE");
            dateLabel.SetBinding(Label.FontAttributesProperty, "FONT_ATTRIBUTES");
            dateLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h6_regular");

            var statusLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 5),
                VerticalTextAlignment = TextAlignment.Start
            };
            statusLabel.SetBinding(Label.TextProperty, "INSTRUCTION_STATUS_FOR_DISPLAY");
            statusLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            statusLabel.SetBinding(Label.TextColorProperty, "AuthorizationColor");

            var currencyLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 2, 0, 0)
            };
            currencyLabel.SetBinding(Label.TextProperty, "TRANSACTION_CURRENCY");
            currencyLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            // The text colour comes from the resource keyed "Black", so it follows that resource
            // if it changes at runtime. The amount label next to it uses a fixed colour.
            currencyLabel.SetDynamicResource(Label.TextColorProperty, "Black");

            var amountLabel = new Label
            {
                TextColor = Colors.Black,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(5, 0, 5, 5)
            };
            amountLabel.SetBinding(Label.TextProperty, "TRANSACTION_AMOUNT");
            amountLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_bold");

            // Currency and amount share a horizontal stack with no spacing, which pushes the pair
            // to the right edge. The amount's left margin of 5 is what separates them.
            var amountStack = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                Children = { currencyLabel, amountLabel }
            };

            var processingLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Colors.Black
            };
            processingLabel.SetBinding(Label.TextProperty, "InstructionProcessingStatus");
            processingLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");

            // The fixed 100 x 30 size keeps the processing badge the same on every row whatever
            // its text. A longer status may be clipped.
            var processingFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.Start,
                CornerRadius = 5,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                HeightRequest = 30,
                WidthRequest = 100,
                Content = processingLabel
            };
            processingFrame.SetBinding(VisualElement.BackgroundColorProperty, "InstructionStatusBackgroundColor");
            // Rows whose item sets TransactionStatusToShow to false collapse this badge entirely.
            processingFrame.SetBinding(VisualElement.IsVisibleProperty, "TransactionStatusToShow");

            var beneficiaryLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 0, 10),
                TextColor = Colors.Black
            };
            beneficiaryLabel.SetBinding(Label.TextProperty, "BENEFICIARY_NAME");
            beneficiaryLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            beneficiaryLabel.SetBinding(Label.FontAttributesProperty, "FONT_ATTRIBUTES");

            var detailsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Colors.Yellow,
                Children = { typeLabel, dateLabel, statusLabel, amountStack, processingFrame, beneficiaryLabel }
            };

            // Single and long taps are raised by this layout, not by the list's own selection. The
            // layout reports the index bound from ItemIndex, which the handlers above depend on.
            var gestureStack = new StackLayoutWithLogPressGesture
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Margin = new Thickness(0)
            };
            gestureStack.SingleTap += StackLayoutWithLogPressGesture_SingleTap;
            gestureStack.LongTap += StackLayoutWithLogPressGesture_LongTap;
            // Each item must expose its ItemIndex, because the tap handlers use it to look up the
            // row in ItemsSource.
            gestureStack.SetBinding(StackLayoutWithLogPressGesture.SelectedItemIndexProperty, "ItemIndex");
            // The TwoWay binding lets the layout write a highlight colour back to
            // SelectedItemColor.
            gestureStack.SetBinding(VisualElement.BackgroundColorProperty, "SelectedItemColor", BindingMode.TwoWay);
            gestureStack.Children.Add(detailsStack);

            var cellStack = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children = { gestureStack }
            };
            // The grid has one Auto row and one Star column, so this cell takes the grid's full
            // width and its own natural height.
            Grid.SetRow(cellStack, 0);
            Grid.SetColumn(cellStack, 0);

            var contentGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0, 0),
                BackgroundColor = Colors.White,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
            };
            contentGrid.Children.Add(cellStack);

            var rowStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { statusBar, contentGrid }
            };

            // The Border clips to a 7-unit rounded corner and draws a 30% black shadow offset 5
            // units down. The vertical margin of 5 keeps neighbouring cards' shadows from
            // overlapping.
            var card = new Border
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 5, 0, 5),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
                Shadow = new Shadow
                {
                    Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                    Offset = new Point(0, 5),
                    Radius = 10f,
                    Opacity = 0.3f
                },
                Content = rowStack
            };

            var outerStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Start,
                Children = { card }
            };

            return new ViewCell { View = outerStack };
        }
}
