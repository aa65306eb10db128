#pragma warning disable IL2026
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Loan;

public partial class ReviewLoan : ContentPage, IQueryAttributable
{
#if REVIEWLOAN_REPEATS // repeats ReviewLoan.xaml.cs's constructor, which also hides the navigation bars
	public ReviewLoan()
	{
		InitializeComponent();
	}
#endif

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var queryDictionary = query as Dictionary<string, object>;
        if (queryDictionary.TryGetValue("PromotionalLoans", out object loanItem))
        {
#if REVIEWLOAN_OTHER_APP // LoanApplication is another app's model; the value is not used
            var loan = loanItem as LoanApplication;
#endif
        }
        InitializeUIElement(queryDictionary);
    }

    private DataTemplate CreateRepaymentTemplate() => new DataTemplate(() =>
    {
        var grid = new Grid { RowSpacing = 4 };
        // Five auto-height rows are created, but the amount rows use only indices 1 to 4, so row 0
        // stays empty.
        for (var row = 0; row < 5; row++)
        {
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        }
        // Star weights share the width left after the fixed 10-unit third column: 0.5/0.95 is
        // about 53% for titles and 0.45/0.95 about 47% for amounts.
        grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.5, GridUnitType.Star)));
        grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.45, GridUnitType.Star)));
        grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(10)));

        AddAmountRow(grid, 1, DraraRiaResx.label_principal, "Principal");
        AddAmountRow(grid, 2, DraraRiaResx.label_interest, "Interest");
        AddAmountRow(grid, 3, DraraRiaResx.label_payment, "Payment");
        var balance = AddAmountRow(grid, 4, DraraRiaResx.label_bal, "Balance");
        // The highlight colour is set only when the key resolves; otherwise the value label keeps
        // the colour from its style.
        if (TryFindResource("lipstick", out var balanceColor))
        {
            balance.SetValue(Label.TextColorProperty, balanceColor);
        }

        var border = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(0) },
            Content = grid
        };
        border.SetDynamicResource(VisualElement.StyleProperty, "frame120Noborderwhite");

        var stack = new StackLayout();
        stack.Children.Add(border);

        // The template must return a ViewCell for cell-based list views.
        return new ViewCell { View = stack };
    });

    private static Label AddAmountRow(Grid grid, int row, string caption, string path)
    {
        var title = new Label { Text = caption };
        title.SetDynamicResource(VisualElement.StyleProperty, "field_title_wg");
        grid.Add(title, 0, row);

        var value = new Label { HorizontalOptions = LayoutOptions.End };
        // The path names a property on each repayment item, which is the binding context of the
        // cell.
        value.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
        value.SetDynamicResource(VisualElement.StyleProperty, "field_title_black");
        grid.Add(value, 1, row);

        return value;
    }

    private bool TryFindResource(string key, out object value)
    {
        // Page resources take precedence over application resources. With no current application,
        // the lookup reports false.
        if (Resources.TryGetValue(key, out value))
        {
            return true;
        }
        value = null;
        return Application.Current?.Resources.TryGetValue(key, out value) == true;
    }
}
