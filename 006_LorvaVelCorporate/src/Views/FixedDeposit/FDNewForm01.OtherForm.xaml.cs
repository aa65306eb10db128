/*
 * Builds the fixed-deposit form in code and binds it to the injected view model, which becomes the
 * page's BindingContext. Each field binds by path to a view-model property and reads its Value,
 * IsNotValid and ValidationMessage members, so the view model holds the data and the validation
 * state while the page only shows them. Taps on the selectable fields and focus loss on the amount
 * entry both go to EntryTappedCommand, with the field name as the parameter. The details section
 * shows only while IsDetailsShow is true.
 */
namespace LorvaVel.Corporate.Views.FixedDeposit;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FDNewForm01 : ContentPage, IQueryAttributable
{
    private FDNewForm01ViewModel _viewModel;
    public FDNewForm01(FDNewForm01ViewModel viewModel)
    {
        _viewModel = viewModel;
        // The bindings created here hold only paths and resolve once BindingContext is assigned on
        // the next line, passing down to every child view.
        InitializeComponent();
        this.BindingContext = _viewModel;

    }

    private void InitializeComponent()
    {
        var form = new VerticalStackLayout { Spacing = 12, Padding = new Thickness(16) };

        var transferCurrency = new Label();
        transferCurrency.SetBinding(Label.TextProperty, "TransferCurrency.Value");
        form.Add(transferCurrency);

        form.Add(CreateSelectableField("DepositFrom"));
        form.Add(CreateSelectableField("DepositTerm"));
        form.Add(CreateAmountField());

        var details = new VerticalStackLayout { Spacing = 8 };
        details.SetBinding(IsVisibleProperty, nameof(FDNewForm01ViewModel.IsDetailsShow));
        details.Add(CreateDetailRow("Interest Amount", nameof(FDNewForm01ViewModel.IntAmountToDisplay)));
        details.Add(CreateDetailRow("Tenure", nameof(FDNewForm01ViewModel.TenureToDisplay)));
        details.Add(CreateDetailRow("Maturity Date", "MatureDate.Value"));
        form.Add(details);

        Content = new ScrollView { Content = form };
    }

    private static View CreateSelectableField(string propertyName)
    {
        var entry = new Entry { IsReadOnly = true };
        // The user cannot type into this entry, so its text comes only from the bound property,
        // which the tap command below lets the view model change.
        entry.SetBinding(Entry.TextProperty, $"{propertyName}.Value");

        var border = new Border { Content = entry };
        border.Triggers.Add(CreateInvalidTrigger(propertyName));

        // The property name, for example "DepositTerm", is the command parameter, so one shared
        // command can tell which field was tapped.
        var tap = new TapGestureRecognizer { CommandParameter = propertyName };
        tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(FDNewForm01ViewModel.EntryTappedCommand));
        border.GestureRecognizers.Add(tap);

        var field = new VerticalStackLayout { Spacing = 4 };
        field.Add(border);
        field.Add(CreateValidationLabel(propertyName));
        return field;
    }

    private static View CreateAmountField()
    {
        var currency = new Label { VerticalOptions = LayoutOptions.Center };
        currency.SetBinding(Label.TextProperty, nameof(FDNewForm01ViewModel.SourceAccountCurrency));
        currency.SetBinding(IsVisibleProperty, nameof(FDNewForm01ViewModel.CurrencySymbolToShow));

        var entry = new Entry { Keyboard = Keyboard.Numeric, HorizontalOptions = LayoutOptions.Fill };
        entry.SetBinding(Entry.TextProperty, "Amount.Value");

        // Leaving the amount entry sends "Amount" through the same command the taps use, so the
        // view model can react when editing ends.
        var unfocused = new EventToCommandBehavior { EventName = nameof(Entry.Unfocused), CommandParameter = "Amount" };
        unfocused.SetBinding(EventToCommandBehavior.CommandProperty, nameof(FDNewForm01ViewModel.EntryTappedCommand));
        entry.Behaviors.Add(unfocused);

        var row = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 6
        };
        row.Add(currency, 0, 0);
        row.Add(entry, 1, 0);

        var border = new Border { Content = row };
        border.Triggers.Add(CreateInvalidTrigger("Amount"));

        var field = new VerticalStackLayout { Spacing = 4 };
        field.Add(border);
        field.Add(CreateValidationLabel("Amount"));
        return field;
    }

    private static DataTrigger CreateInvalidTrigger(string propertyName)
    {
        // Turns the border red while, for example, "Amount.IsNotValid" is true, and the stroke
        // reverts when it becomes false.
        var trigger = new DataTrigger(typeof(Border))
        {
            Binding = new Binding($"{propertyName}.IsNotValid"),
            Value = true
        };
        trigger.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = new SolidColorBrush(Colors.Red) });
        return trigger;
    }

    private static Label CreateValidationLabel(string propertyName)
    {
        var message = new Label { TextColor = Colors.Red, FontSize = 12 };
        message.SetBinding(Label.TextProperty, $"{propertyName}.ValidationMessage");
        // The message shows only while the field is invalid.
        message.SetBinding(IsVisibleProperty, $"{propertyName}.IsNotValid");
        return message;
    }

    private static View CreateDetailRow(string caption, string path)
    {
        var value = new Label { FontAttributes = FontAttributes.Bold };
        value.SetBinding(Label.TextProperty, path);

        var row = new VerticalStackLayout { Spacing = 2 };
        row.Add(new Label { Text = caption });
        row.Add(value);
        return row;
    }

}
