/*
 * Builds the visual for one row of the beneficiary list in code, as a ViewCell holding a white
 * rounded card with a drop shadow. The card's details bind to BeneficiaryListModel properties:
 * name, bank, account number and payment destination. A second grid column holds either an option
 * button, shown when IsEditable is true, or a small red dot, shown when it is false. FindResource
 * supplies sizes, colors and a converter, looking in the page's resources first and then the
 * application's.
 */
using Microsoft.Maui.Layouts;
using Application = Microsoft.Maui.Controls.Application;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Shapes;
using LorvaVel.Corporate.ViewModel.Favourite;
using Microsoft.Extensions.DependencyInjection;


namespace LorvaVel.Corporate.Favorites;

public partial class BeneficiaryList : ContentPage, IQueryAttributable
{
    private object LoadBeneficiaryTemplate()
    {
        var cell = new ViewCell();
        // Each cell gets its own name scope, so registering the name "option" once per row does
        // not clash with the same name in other rows.
        var cellScope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(cell, cellScope);

        var outerStack = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0),
            VerticalOptions = LayoutOptions.Start
        };
        // The row's account number is also exposed as the outer stack's ClassId, so it can be read
        // from the view tree without the binding context.
        outerStack.SetBinding(Element.ClassIdProperty, nameof(BeneficiaryListModel.AccountNumber));

        var cardBorder = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            Margin = new Thickness(10, 5, 10, 5),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10f,
                Opacity = 0.3f
            }
        };

        var cardStack = new StackLayout
        {
            Spacing = 0,
            BackgroundColor = Colors.White,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var rowGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            ColumnSpacing = 0,
            RowSpacing = 0
        };
        rowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        // The fixed-width second column holds the option button or the marker. If "Size60" is not
        // found, FindResource returns null and the unboxing cast to double throws.
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength((double)FindResource("Size60")) });

        var detailsStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Padding = new Thickness(10, 10, 10, 10),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(detailsStack, 0);
        Grid.SetColumn(detailsStack, 0);

        var nameLabel = new Label { FontAttributes = FontAttributes.None };
        nameLabel.SetBinding(Label.TextProperty, nameof(BeneficiaryListModel.BeneficiaryName));
        // Dynamic resources follow later changes to the resource dictionary, unlike the one-time
        // FindResource values used for the other labels' text color.
        nameLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
        nameLabel.SetDynamicResource(Label.TextColorProperty, "blurple");
        detailsStack.Children.Add(nameLabel);

        var bankLabel = new Label { Padding = new Thickness(0) };
        bankLabel.SetBinding(Label.TextProperty, nameof(BeneficiaryListModel.BeneficiaryBank));
        bankLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        // SetValue stores the color found at build time, so a later change to "greyishBrown" does
        // not reach rows that already exist.
        bankLabel.SetValue(Label.TextColorProperty, FindResource("greyishBrown"));
        detailsStack.Children.Add(bankLabel);

        var accountLabel = new Label { Padding = new Thickness(0) };
        accountLabel.SetBinding(Label.TextProperty, nameof(BeneficiaryListModel.AccountNumber));
        accountLabel.SetValue(Label.TextColorProperty, FindResource("greyishBrown"));
        detailsStack.Children.Add(accountLabel);

        var destinationLabel = new Label { Padding = new Thickness(0) };
        destinationLabel.SetBinding(Label.TextProperty, nameof(BeneficiaryListModel.PaymentDestination));
        destinationLabel.SetValue(Label.TextColorProperty, FindResource("greyishBrown"));
        detailsStack.Children.Add(destinationLabel);

        rowGrid.Children.Add(detailsStack);

        var optionStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(optionStack, 0);
        Grid.SetColumn(optionStack, 1);
        // The option stack and the marker stack share column 1. They bind to IsEditable and its
        // negation, so exactly one of them is visible for a given value.
        optionStack.SetBinding(VisualElement.IsVisibleProperty, nameof(BeneficiaryListModel.IsEditable));

        var optionButton = new Button
        {
            Padding = new Thickness(10, 10, 10, 10),
            Text = "t",
            FontFamily = "BREDAPPIcon",
            HorizontalOptions = LayoutOptions.End,
            BorderColor = Colors.White,
            BorderWidth = 0,
            BackgroundColor = Colors.White,
            Margin = new Thickness(0, 0, 10, 0),
            StyleId = "option"
        };
        ((Microsoft.Maui.Controls.Internals.INameScope)cellScope).RegisterName("option", optionButton);
        optionButton.SetDynamicResource(Button.FontSizeProperty, "Size20");
        optionButton.SetDynamicResource(Button.TextColorProperty, "blurple");
        // The handler is attached separately to each built row. It receives that row's button as
        // the sender.
        optionButton.Clicked += OptionDots_Tapped;
        optionStack.Children.Add(optionButton);

        rowGrid.Children.Add(optionStack);

        var markerStack = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0, 10, 10, 0),
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(markerStack, 0);
        Grid.SetColumn(markerStack, 1);
        markerStack.SetBinding(VisualElement.IsVisibleProperty,
            new Binding(nameof(BeneficiaryListModel.IsEditable), converter: (IValueConverter)FindResource("negateBooleanConverter")));

        var marker = new Border
        {
            HeightRequest = 10,
            WidthRequest = 10,
            HorizontalOptions = LayoutOptions.End,
            BackgroundColor = Colors.Red,
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) }
        };
        markerStack.Children.Add(marker);

        rowGrid.Children.Add(markerStack);
        cardStack.Children.Add(rowGrid);
        cardBorder.Content = cardStack;
        outerStack.Children.Add(cardBorder);
        // The nesting is cell → outer stack → bordered card → card stack → grid.
        cell.View = outerStack;
        return cell;
    }

    private object FindResource(string key)
    {
        // Page-level resources win over application-level ones with the same key.
        if (Resources.TryGetValue(key, out var value))
            return value;
        // Returns null when there is no current application or neither dictionary has the key.
        // Comparing with true turns a null result from the ?. into false.
        return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
    }
}
