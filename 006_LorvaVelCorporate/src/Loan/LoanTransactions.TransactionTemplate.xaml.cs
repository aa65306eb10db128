using System;
using Microsoft.Maui.Controls.Shapes;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Loan;

public partial class LoanTransactions : ContentPage, IQueryAttributable
{
#if LOANTRANSACTIONS_OTHER_APP // another app's ApplyQueryAttributes (Bind, messageView); LoanTransactions.xaml.cs's reads the route's keys
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		// The two checks are independent, so a query carrying both AccountId and
		// IsFromScheduledPayments calls Bind twice.
		if (query.ContainsKey("AccountId"))
		{
			// Only the presence of IsFromAddMonies is passed, not its value. TransactionType
			// defaults to "0" when absent.
			Bind(Convert.ToString(query["AccountId"]), query.ContainsKey("IsFromAddMonies"), query.ContainsKey("TransactionType") ? Convert.ToString(query["TransactionType"]) : "0");
		}
		if (query.ContainsKey("IsFromScheduledPayments"))
		{
			// Indexing AccountId here requires that key in the query, or the dictionary indexer
			// throws KeyNotFoundException.
			Bind(Convert.ToString(query["AccountId"]), query.ContainsKey("IsFromScheduledPayments"), FrequencyTypeValue: query.ContainsKey("TransactionType") ? Convert.ToString(query["TransactionType"]) : "0");
		}
		messageView.Clear("AccountId");
	}
#endif

#if LOANTRANSACTIONS_OTHER_APP // another app's OnAppearing (LoanTransactionModel as the page's context, Settings.FromPage); LoanTransactions.xaml.cs loads the page
	protected override void OnAppearing()
	{
		// A BindingContext of another type throws InvalidCastException. A null one makes the next
		// line throw NullReferenceException.
		var _loanTransactionModel = (LoanTransactionModel)BindingContext;
		if (_loanTransactionModel.IsScheduledTransaction)
        {
            _loanTransactionModel.LoadScheduledPaymentLoanTransactions();
        }
        else
        {
            // The non-scheduled path rebinds with empty and zero arguments every time the page
            // appears.
            _loanTransactionModel.Bind("", 0, 0, "", false);
        }

		Settings.FromPage = "Loan";
	}
#endif

	/// <summary>
	/// Builds the row card for a ListView: product name and reference on top, amount right-aligned
	/// below.
	/// </summary>
	private ViewCell LoadTransactionTemplate()
	{
		var productNameLabel = new Label
		{
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		productNameLabel.SetBinding(Label.TextProperty, "ProductName");
		productNameLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_semi_bold");
		// Page resources are checked before application resources. If neither has bluelabel, the
		// label keeps its style colour.
		if (Resources.TryGetValue("bluelabel", out var blueLabel) || (Application.Current != null && Application.Current.Resources.TryGetValue("bluelabel", out blueLabel)))
		{
			productNameLabel.SetValue(Label.TextColorProperty, blueLabel);
		}

		var transactionIdLabel = new Label
		{
			Padding = new Thickness(0, 5, 0, 0),
			TextColor = Color.FromArgb("#333333"),
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		transactionIdLabel.SetBinding(Label.TextProperty, "TransactionId");
		transactionIdLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");

		var headerStack = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		headerStack.Children.Add(productNameLabel);
		headerStack.Children.Add(transactionIdLabel);

		var amountLabel = new Label
		{
			HorizontalTextAlignment = TextAlignment.End,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		amountLabel.SetBinding(Label.TextProperty, "AmountToDisplay");
		amountLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_semi_bold");
		// A per-row binding takes precedence over the style's text colour.
		amountLabel.SetBinding(Label.TextColorProperty, "AmountColor");

		var amountStack = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		amountStack.Children.Add(amountLabel);

		var contentStack = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Margin = new Thickness(8, 0, 0, 0),
			Padding = new Thickness(10),
			Spacing = 0
		};
		contentStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "white");
		contentStack.Children.Add(headerStack);
		contentStack.Children.Add(amountStack);

		// The 8-unit left margin on contentStack leaves an 8-wide strip of this background visible
		// as the card's accent bar.
		var accentStack = new StackLayout
		{
			Margin = new Thickness(0),
			Padding = new Thickness(0),
			BackgroundColor = Color.FromArgb("#0A3B7D"),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		accentStack.Children.Add(contentStack);

		var card = new Border
		{
			BackgroundColor = Colors.White,
			Stroke = Brush.LightGray,
			StrokeThickness = 1,
			Padding = new Thickness(0),
			Margin = new Thickness(10, 0, 10, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.Start,
			StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
			Shadow = new Shadow
			{
				Brush = new SolidColorBrush(Colors.Black),
				Offset = new Point(0, 5),
				Radius = 10,
				Opacity = 0.3f
			},
			Content = accentStack
		};

		var rootStack = new StackLayout
		{
			Spacing = 0,
			Margin = new Thickness(0),
			VerticalOptions = LayoutOptions.Start
		};
		rootStack.Children.Add(card);

		return new ViewCell { View = rootStack };
	}
}
