/*
 * Builds the matured fixed-deposit page in code: a coloured status bar and back-button template
 * sit above a curved body holding an icon, two shadowed cards and an eight-row detail grid.
 * Displayed values come from bindings on the page's BindingContext. Colours are read once through
 * FindStaticResource, while sizes and styles use dynamic resources and follow later resource
 * changes.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.FixedDeposit;


public partial class FDMatured : ContentPage, IQueryAttributable
{
	private StatusBarBehavior statusBar;
	private AbsoluteLayout AbsoluteMainLayout;
	private TemplatedView controlTemplate;

	private void InitializeComponent()
	{
		Shell.SetNavBarIsVisible(this, false);
		NavigationPage.SetHasNavigationBar(this, false);

		statusBar = new StatusBarBehavior();
		statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, FindStaticResource("lipstick"));
		statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
		Behaviors.Add(statusBar);

		AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
		AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
		AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("bodycolor"));

		var pageStack = new StackLayout();
		AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);
		pageStack.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("lipstick"));

		controlTemplate = new TemplatedView();
		controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, FindStaticResource("JustBack"));
		controlTemplate.VerticalOptions = LayoutOptions.Start;
		pageStack.Children.Add(controlTemplate);

		var bodyLayout = new AbsoluteLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		bodyLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

		var curveBackground = new CurveBackground();
		AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
		bodyLayout.Children.Add(curveBackground);

		var contentStack = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			BackgroundColor = Colors.Transparent
		};
		AbsoluteLayout.SetLayoutBounds(contentStack, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(contentStack, AbsoluteLayoutFlags.All);

		var iconStack = new StackLayout
		{
			Spacing = 0,
			Padding = new Thickness(0),
			Margin = new Thickness(0, 5, 0, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		AbsoluteLayout.SetLayoutBounds(iconStack, new Rect(0, 0, 1, 0.1));
		AbsoluteLayout.SetLayoutFlags(iconStack, AbsoluteLayoutFlags.All);

		var iconBorder = new Border { HorizontalOptions = LayoutOptions.Center };
		iconBorder.SetDynamicResource(VisualElement.WidthRequestProperty, "yummyBox");
		iconBorder.SetDynamicResource(VisualElement.HeightRequestProperty, "yummyBox");
		iconBorder.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("blurple"));
		var iconShape = new RoundRectangle();
		iconShape.SetDynamicResource(RoundRectangle.CornerRadiusProperty, "yummyRadius");
		iconBorder.StrokeShape = iconShape;

		var iconLabel = new Label
		{
			Text = "D",
			FontFamily = "LanvaTix",
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center
		};
		iconLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
		iconLabel.SetDynamicResource(Label.FontSizeProperty, "Size32");
		iconBorder.Content = iconLabel;
		iconStack.Children.Add(iconBorder);
		contentStack.Children.Add(iconStack);

		var detailsStack = new StackLayout { Margin = new Thickness(10, 80, 10, 0) };
		detailsStack.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");

		// Matured amount and date
		var maturedGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
		maturedGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		maturedGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.7, GridUnitType.Star)));
		maturedGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.3, GridUnitType.Star)));

		var maturedStack = new StackLayout
		{
			Orientation = StackOrientation.Vertical,
			Spacing = 0,
			Margin = new Thickness(0)
		};
		Grid.SetColumn(maturedStack, 0);

		var matureAmountCaption = new Label { Text = BankFlexResx.label_mature_amount_colon };
		matureAmountCaption.SetDynamicResource(VisualElement.StyleProperty, "FD_subtitle_label");
		maturedStack.Children.Add(matureAmountCaption);

		var matureAmountText = new FormattedString();
		var matureAmountSpan = new Span();
		matureAmountSpan.SetBinding(Span.TextProperty, "MatureAmount");
		matureAmountText.Spans.Add(matureAmountSpan);
		matureAmountText.Spans.Add(new Span { Text = " " });
		matureAmountText.Spans.Add(new Span { Text = "" });
		maturedStack.Children.Add(CreateAmountLabel(matureAmountText));

		var maturedOnLabel = new Label();
		maturedOnLabel.SetDynamicResource(VisualElement.StyleProperty, "FD_subtitle_label");
		var maturedOnText = new FormattedString();
		maturedOnText.Spans.Add(new Span { Text = BankFlexResx.label_matured_on });
		maturedOnText.Spans.Add(new Span { Text = "  " });
		var matureDateSpan = new Span();
		matureDateSpan.SetBinding(Span.TextProperty, "MatureDate");
		maturedOnText.Spans.Add(matureDateSpan);
		maturedOnLabel.FormattedText = maturedOnText;
		maturedStack.Children.Add(maturedOnLabel);
		maturedGrid.Children.Add(maturedStack);

		var maturedIcon = new Label
		{
			Text = "D",
			FontFamily = "LanvaTix",
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center
		};
		Grid.SetColumn(maturedIcon, 1);
		maturedIcon.SetValue(Label.TextColorProperty, FindStaticResource("blurple"));
		maturedIcon.SetDynamicResource(Label.FontSizeProperty, "Size40");
		maturedGrid.Children.Add(maturedIcon);

		detailsStack.Children.Add(CreateCard(maturedGrid));

		// Principal amount and deposit date
		var principalGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
		principalGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		principalGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		principalGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		principalGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

		var principalCaption = new Label
		{
			Text = BankFlexResx.label_principal_amt_colon,
			VerticalOptions = LayoutOptions.StartAndExpand
		};
		principalCaption.SetDynamicResource(VisualElement.StyleProperty, "FD_subtitle_label");
		principalGrid.Add(principalCaption, 0, 0);

		var amountText = new FormattedString();
		var amountSpan = new Span();
		amountSpan.SetBinding(Span.TextProperty, "Amount");
		amountText.Spans.Add(amountSpan);
		principalGrid.Add(CreateAmountLabel(amountText), 0, 1);

		var depositOnLabel = new Label();
		depositOnLabel.SetDynamicResource(VisualElement.StyleProperty, "FD_subtitle_label");
		var depositOnText = new FormattedString();
		depositOnText.Spans.Add(new Span { Text = BankFlexResx.label_deposit_on_colon });
		depositOnText.Spans.Add(new Span { Text = "  " });
		var depositDateSpan = new Span();
		depositDateSpan.SetBinding(Span.TextProperty, "DepositDate");
		depositOnText.Spans.Add(depositDateSpan);
		depositOnLabel.FormattedText = depositOnText;
		principalGrid.Add(depositOnLabel, 0, 2);

		detailsStack.Children.Add(CreateCard(principalGrid));

		// Deposit details
		var detailsGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.Start,
			RowSpacing = 0,
			ColumnSpacing = 0
		};
		for (int row = 0; row < 8; row++)
		{
			detailsGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		}
		detailsGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.65, GridUnitType.Star)));
		detailsGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

		AddDetailRow(detailsGrid, 0, BankFlexResx.label_account_hash, "DepositFrom").HorizontalTextAlignment = TextAlignment.Start;
		AddDetailRow(detailsGrid, 1, BankFlexResx.label_name_colon, "CustomerName");
		AddDetailRow(detailsGrid, 2, BankFlexResx.label_deposit_term_colon, "DepositTerm");
		AddDetailRow(detailsGrid, 3, BankFlexResx.label_interest_rate_colon, "IntRate");
		AddDetailRow(detailsGrid, 4, BankFlexResx.label_maturity_option_colon, "MaturityOpt");
		AddDetailRow(detailsGrid, 5, BankFlexResx.label_interest_after_tax_colon, "IntAfterTax");
		AddDetailRow(detailsGrid, 6, BankFlexResx.label_withholding_tax_colon, "WithHTax");
		AddDetailRow(detailsGrid, 7, BankFlexResx.label_total_after_tax_colon, "TotalATax");

		detailsStack.Children.Add(detailsGrid);
		contentStack.Children.Add(detailsStack);
		bodyLayout.Children.Add(contentStack);
		pageStack.Children.Add(bodyLayout);
		AbsoluteMainLayout.Children.Add(pageStack);

		Content = AbsoluteMainLayout;
	}

	/// <summary>
	/// Builds the bold, black amount label that both cards use.
	/// </summary>
	private static Label CreateAmountLabel(FormattedString text)
	{
		var label = new Label
		{
			FontFamily = "SourceSansProBold",
			TextColor = Colors.Black,
			FormattedText = text
		};
		label.SetDynamicResource(Label.FontSizeProperty, "Size18");
		return label;
	}

	private static Border CreateCard(View content)
	{
		return new Border
		{
			Margin = new Thickness(2, 5),
			Padding = new Thickness(10),
			BackgroundColor = Colors.White,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
			Shadow = new Shadow
			{
				Brush = new SolidColorBrush(Colors.Black),
				Offset = new Point(0, 5),
				Radius = 10f,
				Opacity = 0.3f
			},
			Content = content
		};
	}

	/// <summary>
	/// Places the caption in column 0 and the bound value in column 1 of the row. It returns the
	/// value label so the caller can adjust it, as row 0 does.
	/// </summary>
	private static Label AddDetailRow(Grid grid, int row, string caption, string path)
	{
		var captionLabel = new Label { Padding = new Thickness(5), Text = caption };
		captionLabel.SetDynamicResource(VisualElement.StyleProperty, "subtitleRoman12");
		grid.Add(captionLabel, 0, row);

		var valueLabel = new Label { Padding = new Thickness(5) };
		valueLabel.SetBinding(Label.TextProperty, path);
		valueLabel.SetDynamicResource(VisualElement.StyleProperty, "subtitleRoman12gb");
		grid.Add(valueLabel, 1, row);

		return valueLabel;
	}

	/// <summary>
	/// Returns null if there is no current application or the key is missing.
	/// </summary>
	private static object FindStaticResource(string key)
	{
		object value = null;
		Application.Current?.Resources.TryGetValue(key, out value);
		return value;
	}
}
