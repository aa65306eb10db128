/*
 * Builds, in code, the list cell shown for each authorization instruction. The cell is a rounded,
 * shadowed card. Its header holds the service type, an optional "from" line and up to three
 * tappable action icons, and its body holds the date, two status texts, the beneficiary and the
 * amount. Every text, colour and visibility is bound by property path to the item the cell is
 * given, so the cell keeps no state of its own. Taps on the icons go to the page's Tapped
 * handlers. Taps and long presses on the text areas go through TouchBehavior instances, which take
 * their commands from the instruction list's view model and pass the item as the parameter.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Returns a new ViewCell on every call and caches nothing, so each row gets its own visual
    /// tree. The views nest as rootStack, then the Border card, then cardContent, then cardGrid,
    /// then itemStack. itemStack holds the header (a text column plus action icons) above the
    /// details block.
    /// </summary>
    private ViewCell LoadInstructionItemTemplate()
    {
        // Left-hand text column of the header. It sits in row 0, column 0 of headerGrid, which is
        // the Star column.
        var stack = new StackLayout
        {
            Spacing = 3,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = Colors.Transparent
        };
        Grid.SetRow(stack, 0);
        Grid.SetColumn(stack, 0);
        // A tap or long press anywhere in this text column raises the list-level commands with
        // this row's item as the parameter.
        stack.Behaviors.Add(CreateInstructionTouchBehavior(stack));

        var serviceTypeLabel = new Label
        {
            Padding = new Thickness(0),
            VerticalTextAlignment = TextAlignment.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        // Binding paths are plain strings resolved against the cell's BindingContext at run time.
        // A misspelt path causes no compile error; the label just stays empty.
        serviceTypeLabel.SetBinding(Label.TextProperty, "ServiceTypeDisplay");
        // Unlike a direct assignment, SetDynamicResource keeps following the resource key. If
        // "blurple" or "txt_h3_bold" is replaced at run time, the label is restyled without
        // rebuilding the cell.
        serviceTypeLabel.SetDynamicResource(Label.TextColorProperty, "blurple");
        serviceTypeLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_bold");
        stack.Children.Add(serviceTypeLabel);

        var fromStack = new StackLayout
        {
            Spacing = 5,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        // When ShouldFromTxtDisplay is false, the whole row is hidden and takes no height,
        // InstructionTypeDisplay included. The date then moves up directly under the header.
        fromStack.SetBinding(VisualElement.IsVisibleProperty, "ShouldFromTxtDisplay");

        // The text is read once from the resource class when the cell is built. It is not bound,
        // so it changes only when the cell is created again.
        var fromLabel = new Label
        {
            Text = BankFlexResx.label_from_colon,
            Padding = new Thickness(0),
            VerticalTextAlignment = TextAlignment.Start
        };
        fromLabel.SetBinding(VisualElement.IsVisibleProperty, "ShouldFromTxtDisplay");
        fromLabel.SetDynamicResource(Label.TextColorProperty, "blurple");
        fromLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        fromStack.Children.Add(fromLabel);

        var instructionTypeLabel = new Label
        {
            Padding = new Thickness(0),
            VerticalTextAlignment = TextAlignment.Start
        };
        instructionTypeLabel.SetBinding(Label.TextProperty, "InstructionTypeDisplay");
        instructionTypeLabel.SetDynamicResource(Label.TextColorProperty, "blurple");
        instructionTypeLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        fromStack.Children.Add(instructionTypeLabel);
        stack.Children.Add(fromStack);

        // Right-hand column of action icons. It sits in row 0, column 1 of headerGrid, the Auto
        // column, so it takes only the width its visible icons need.
        var actionsStack = new StackLayout
        {
            Spacing = 5,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Orientation = StackOrientation.Horizontal,
            Margin = new Thickness(0)
        };
        Grid.SetRow(actionsStack, 0);
        Grid.SetColumn(actionsStack, 1);

        var removeStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center
        };
        // The recognizer sits on the container stack rather than on the icon. With zero padding
        // the tap area matches the icon, and when ShouldRemove hides the icon the stack has no
        // visible content left to tap.
        var removeTap = new TapGestureRecognizer();
        removeTap.Tapped += RemoveTapGestureRecognizer_Tapped;
        removeStack.GestureRecognizers.Add(removeTap);
        removeStack.Children.Add(CreateInstructionIcon("\uF0EC", "ShouldRemove"));
        actionsStack.Children.Add(removeStack);

        var deleteStack = new StackLayout
        {
            Spacing = 5,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center
        };
        var deleteTap = new TapGestureRecognizer();
        deleteTap.Tapped += DeleteTapGestureRecognizer_Tapped;
        deleteStack.GestureRecognizers.Add(deleteTap);
        // Visibility comes from ShouldDelete, independently of ShouldRemove, so both icons can
        // appear side by side.
        deleteStack.Children.Add(CreateInstructionIcon("\uF0EC", "ShouldDelete"));
        actionsStack.Children.Add(deleteStack);

        var editStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        var editTap = new TapGestureRecognizer();
        // Edit taps are handled by the page's TapGestureRecognizer_Tapped, and this icon shows
        // only while ShouldEdit is true.
        editTap.Tapped += TapGestureRecognizer_Tapped;
        editStack.GestureRecognizers.Add(editTap);
        editStack.Children.Add(CreateInstructionIcon("\uF195", "ShouldEdit"));
        actionsStack.Children.Add(editStack);

        var headerGrid = new Grid
        {
            ColumnSpacing = 0,
            RowSpacing = 10,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        // Example: if headerGrid is 360 units wide and the visible icons plus their 5-unit spacing
        // need 65, column 1 gets 65 and column 0 the other 295. A long service type then wraps
        // instead of pushing the icons off the row.
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        headerGrid.Children.Add(stack);
        headerGrid.Children.Add(actionsStack);

        var headerStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0),
            Spacing = 0
        };
        headerStack.Children.Add(headerGrid);

        var detailsStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            Margin = new Thickness(0, 0, 0, 0)
        };
        // This second TouchBehavior makes the details block answer taps and long presses too. Its
        // BindingContext is taken from the header text column, which shares the cell's item, so
        // the command parameter is the same item.
        detailsStack.Behaviors.Add(CreateInstructionTouchBehavior(stack));

        var dateStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            Margin = new Thickness(0, 0, 0, 0)
        };
        var dateLabel = new Label();
        dateLabel.SetBinding(Label.TextProperty, "InstructionDateDisplay");
        dateLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");
        // A TextColor set locally takes precedence over any colour the txt_h5_regular style sets.
        dateLabel.TextColor = Colors.Gray;
        dateLabel.HorizontalTextAlignment = TextAlignment.Start;
        dateLabel.VerticalTextAlignment = TextAlignment.Start;
        dateLabel.Margin = new Thickness(0);
        dateStack.Children.Add(dateLabel);
        detailsStack.Children.Add(dateStack);

        // EndAndExpand pushes the status pair against the right edge of the details block.
        var statusStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Orientation = StackOrientation.Horizontal,
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0),
            Padding = new Thickness(0)
        };

        var transactionStatusLabel = new Label();
        Grid.SetRow(transactionStatusLabel, 0);
        Grid.SetColumn(transactionStatusLabel, 0);
        transactionStatusLabel.SetBinding(Label.TextProperty, "TransactionStatusDisplay");
        transactionStatusLabel.HorizontalTextAlignment = TextAlignment.End;
        transactionStatusLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        transactionStatusLabel.BackgroundColor = Colors.Transparent;
        transactionStatusLabel.HorizontalOptions = LayoutOptions.End;
        // The 5-unit right padding keeps this text apart from the processing status, whose own
        // right padding is 0, so the pair ends flush at the edge.
        transactionStatusLabel.Padding = new Thickness(0, 5, 5, 5);
        // The item supplies the status colour, so each instruction can colour its status text
        // differently.
        transactionStatusLabel.SetBinding(Label.TextColorProperty, "InstructionStatusColor");
        transactionStatusLabel.VerticalTextAlignment = TextAlignment.Start;
        statusStack.Children.Add(transactionStatusLabel);

        var processingStatusLabel = new Label();
        Grid.SetRow(processingStatusLabel, 0);
        Grid.SetColumn(processingStatusLabel, 1);
        processingStatusLabel.SetBinding(Label.TextProperty, "InstructionProcessingStatus");
        processingStatusLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        processingStatusLabel.BackgroundColor = Colors.Transparent;
        processingStatusLabel.HorizontalTextAlignment = TextAlignment.End;
        processingStatusLabel.HorizontalOptions = LayoutOptions.End;
        processingStatusLabel.Padding = new Thickness(0, 5, 0, 5);
        processingStatusLabel.VerticalTextAlignment = TextAlignment.Center;
        // Uses TransactionSStatusColor, a different property from the one colouring the
        // neighbouring label, so the two texts can be coloured independently.
        processingStatusLabel.SetBinding(Label.TextColorProperty, "TransactionSStatusColor");
        statusStack.Children.Add(processingStatusLabel);
        detailsStack.Children.Add(statusStack);

        var beneficiaryStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            BackgroundColor = Colors.Transparent
        };
        var beneficiaryLabel = new Label();
        beneficiaryLabel.SetBinding(Label.TextProperty, "BeneficiaryName");
        beneficiaryLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        beneficiaryLabel.BackgroundColor = Colors.Transparent;
        beneficiaryLabel.TextColor = Colors.Black;
        beneficiaryLabel.HorizontalTextAlignment = TextAlignment.Start;
        beneficiaryLabel.VerticalOptions = LayoutOptions.End;
        beneficiaryLabel.VerticalTextAlignment = TextAlignment.End;
        beneficiaryLabel.Margin = new Thickness(0);
        beneficiaryStack.Children.Add(beneficiaryLabel);
        detailsStack.Children.Add(beneficiaryStack);

        var amountStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.End
        };
        var amountLabel = new Label();
        amountLabel.SetBinding(Label.TextProperty, "TransactionAmountDisplay");
        amountLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_bold");
        // "Black" here is a resource key looked up dynamically, not Colors.Black. If no resource
        // has that key, the property stays as the style or the default leaves it.
        amountLabel.SetDynamicResource(Label.TextColorProperty, "Black");
        amountLabel.HorizontalTextAlignment = TextAlignment.End;
        amountLabel.VerticalTextAlignment = TextAlignment.Start;
        amountLabel.Margin = new Thickness(5, 5, 5, 5);
        amountStack.Children.Add(amountLabel);
        detailsStack.Children.Add(amountStack);

        var itemStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0),
            Padding = new Thickness(10),
            Spacing = 0,
            VerticalOptions = LayoutOptions.Start
        };
        // The item's SelectedItemColor decides the row highlight, not list selection itself. In
        // one-way mode the row repaints when the item reports a change to that property.
        itemStack.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SelectedItemColor", BindingMode.OneWay));
        itemStack.Children.Add(headerStack);
        itemStack.Children.Add(detailsStack);

        var cardGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnSpacing = 0,
            RowSpacing = 0,
            Padding = new Thickness(0, 0),
            BackgroundColor = Colors.White
        };
        cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var topStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(topStack, 0);
        Grid.SetColumn(topStack, 0);
        cardGrid.Children.Add(topStack);
        // itemStack has no Grid.Row or Grid.Column set, so it defaults to row 0, column 0, the
        // same cell as topStack. Because it is added later, it draws on top.
        cardGrid.Children.Add(itemStack);

        var cardContent = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        cardContent.Children.Add(cardGrid);

        // With zero offset, the radius-20 shadow at 0.3 opacity spreads evenly on all sides. The
        // 5-unit margin on every side puts adjacent cards 10 units apart.
        var card = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            Margin = new Thickness(5, 5, 5, 5),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.StartAndExpand,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                Offset = new Point(0, 0),
                Radius = 20f,
                Opacity = 0.3f
            },
            Content = cardContent
        };

        var rootStack = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0),
            VerticalOptions = LayoutOptions.Start
        };
        rootStack.Children.Add(card);

        // Whatever sets this cell's BindingContext feeds every binding path used above.
        return new ViewCell { View = rootStack };
    }

    /// <summary>
    /// The command paths start at authorisationIntructionList's BindingContext rather than at the
    /// row, because inside the cell the BindingContext is the item and not the object that owns the
    /// commands. The "." parameter bindings resolve against the behavior's own BindingContext,
    /// which the last binding copies from the given view, so each command receives that view's
    /// item.
    /// </summary>
    private TouchBehavior CreateInstructionTouchBehavior(View stack)
    {
        var touchBehavior = new TouchBehavior();
        touchBehavior.SetBinding(TouchBehavior.CommandProperty, new Binding("BindingContext.SingleTapCommand", source: authorisationIntructionList));
        touchBehavior.SetBinding(TouchBehavior.CommandParameterProperty, new Binding("."));
        touchBehavior.SetBinding(TouchBehavior.LongPressCommandProperty, new Binding("BindingContext.LongPressCommand", source: authorisationIntructionList));
        touchBehavior.SetBinding(TouchBehavior.LongPressCommandParameterProperty, new Binding("."));
        // A behavior is not handed the BindingContext of the view it is attached to, so it is
        // bound explicitly here. Without this line the "." parameters would have nothing to
        // resolve against.
        touchBehavior.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: stack));
        return touchBehavior;
    }

    /// <summary>
    /// Static because it reads no page state. Each call returns a separate Image, so the same glyph
    /// can appear in several rows.
    /// </summary>
    private static Image CreateInstructionIcon(string glyph, string visibilityPath)
    {
        var icon = new Image { Margin = new Thickness(0) };
        // The path is resolved on the row item, so each row can show or hide the icon on its own.
        icon.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
        icon.SetDynamicResource(VisualElement.HeightRequestProperty, "Size30");
        icon.SetDynamicResource(VisualElement.WidthRequestProperty, "Size30");
        // Height and width both come from the Size30 resource, and AspectFit scales the glyph into
        // that square without stretching it.
        icon.Aspect = Aspect.AspectFit;

        var iconSource = new FontImageSource { Glyph = glyph };
        iconSource.SetDynamicResource(FontImageSource.ColorProperty, "blurple");
        // The glyph is drawn from the font under the "belmetix" alias and coloured through
        // "blurple", so the icon follows the same colour resource as the header labels.
        iconSource.FontFamily = "belmetix";
        icon.Source = iconSource;
        return icon;
    }
}
