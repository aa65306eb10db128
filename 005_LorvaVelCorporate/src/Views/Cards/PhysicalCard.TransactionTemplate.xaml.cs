/*
 * Builds, in code, the list cell for one card transaction: a cyan stripe beside a padded grid
 * showing the type and date on top and the amount with its currency below, all inside a rounded,
 * shadowed border. Text comes from bindings to the item's "type", "date", "amount" and "currency"
 * properties. Styles and font sizes are dynamic resources, so they follow later resource changes,
 * while text and background colors are looked up once through FindStaticResource.
 */
using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.UserControls;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Cards;

public partial class PhysicalCard : ContentPage, IQueryAttributable
{
	public PhysicalCard()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Searches the page's own resources first, then the application's, and returns null when
	/// neither has the key or no application exists, so a caller setting a color from it would
	/// assign null.
	/// </summary>
	private object FindStaticResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}

	private ViewCell CreateTransactionCell()
	{
		var typeLabel = new Label
		{
			FontFamily = "SourceSansProBold",
			Padding = new Thickness(0)
		};
		typeLabel.SetBinding(Label.TextProperty, "type");
		typeLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Button/Button2");
		typeLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
		// Unlike the style and font size above, this color is fixed when the cell is built and
		// does not update if the resource changes later.
		typeLabel.SetValue(Label.TextColorProperty, FindStaticResource("bluelabel"));

		var dateLabel = new Label
		{
			FontFamily = "SourceSansProBold",
			Padding = new Thickness(0)
		};
		dateLabel.SetBinding(Label.TextProperty, "date");
		dateLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Button/Button2");
		dateLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
		dateLabel.SetValue(Label.TextColorProperty, FindStaticResource("black"));

		var headerStack = new StackLayout
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Orientation = StackOrientation.Vertical,
			Spacing = 0,
			Padding = new Thickness(0)
		};
		// The header stack takes the first Auto row of contentGrid, above the amount row.
		Grid.SetRow(headerStack, 0);
		Grid.SetColumn(headerStack, 0);
		headerStack.Children.Add(typeLabel);
		headerStack.Children.Add(dateLabel);

		var amountLabel = new Label
		{
			HorizontalTextAlignment = TextAlignment.End,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalTextAlignment = TextAlignment.End,
			VerticalOptions = LayoutOptions.End
		};
		// Amount and currency share row 0 of amountGrid: the amount fills the star column and is
		// end-aligned, so it sits right against the currency in the fixed 30-unit column; in a
		// 200-wide grid that is 170 for the amount and 30 for the currency.
		Grid.SetRow(amountLabel, 0);
		Grid.SetColumn(amountLabel, 0);
		amountLabel.SetBinding(Label.TextProperty, "amount");
		amountLabel.SetDynamicResource(VisualElement.StyleProperty, "Money_Red");
		amountLabel.SetDynamicResource(Label.FontSizeProperty, "Size22");

		var currencyLabel = new Label
		{
			HorizontalTextAlignment = TextAlignment.End,
			HorizontalOptions = LayoutOptions.End,
			VerticalTextAlignment = TextAlignment.End,
			VerticalOptions = LayoutOptions.End,
			Margin = new Thickness(0, 0, 0, 2)
		};
		Grid.SetRow(currencyLabel, 0);
		Grid.SetColumn(currencyLabel, 1);
		currencyLabel.SetBinding(Label.TextProperty, "currency");
		currencyLabel.SetDynamicResource(VisualElement.StyleProperty, "Currency_Red");

		var amountGrid = new Grid
		{
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Margin = new Thickness(0),
			Padding = new Thickness(0),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(30))
			}
		};
		// Placing amountGrid in row 1 puts it in contentGrid's second Auto row, under the type and
		// date.
		Grid.SetRow(amountGrid, 1);
		Grid.SetColumn(amountGrid, 0);
		amountGrid.Children.Add(amountLabel);
		amountGrid.Children.Add(currencyLabel);

		var contentGrid = new Grid
		{
			Padding = new Thickness(10),
			Margin = new Thickness(0),
			RowSpacing = 0,
			ColumnSpacing = 0,
			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)
			},
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star)
			}
		};
		contentGrid.Children.Add(headerStack);
		contentGrid.Children.Add(amountGrid);

		var stripe = new BoxView
		{
			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalOptions = LayoutOptions.Start,
			WidthRequest = 7,
			BackgroundColor = Color.FromArgb("#36CAEF")
		};

		var rowStack = new StackLayout
		{
			Spacing = 0,
			Padding = new Thickness(0),
			Margin = new Thickness(0),
			Orientation = StackOrientation.Horizontal,
			VerticalOptions = LayoutOptions.Start,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		// The stripe is added first, so it sits at the left edge, and zero spacing places the
		// content directly beside it.
		rowStack.Children.Add(stripe);
		rowStack.Children.Add(contentGrid);

		var border = new Border
		{
			Margin = new Thickness(2, 5),
			Padding = new Thickness(0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
			Shadow = new Shadow
			{
				Brush = new SolidColorBrush(Colors.Black),
				Offset = new Point(0, 5),
				Radius = 10,
				Opacity = 0.3f
			},
			Content = rowStack
		};
		border.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("white"));

		var outerStack = new StackLayout
		{
			Spacing = 0,
			Margin = new Thickness(0, 10, 0, 0),
			Padding = new Thickness(0),
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		outerStack.Children.Add(border);

		// Each call builds a new view tree, so no two cells share controls.
		return new ViewCell { View = outerStack };
	}
}
