/*
 * Builds, in code, the visual for one fixed-deposit row: a rounded, shadowed card showing a
 * counterparty name above an amount whose text color comes from the bound item. LoadDataTemplate
 * creates a new tree of controls on each call and wraps it in a ViewCell, so each row gets its own
 * instances, and the label bindings resolve against whatever binding context that cell receives.
 */
namespace LorvaVel.Corporate.Views.FixedDeposit;
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.UserControls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;


public partial class FixedDepositOperations: ContentPage, IQueryAttributable
{
		private sealed partial class ob
		{
			internal object LoadDataTemplate()
			{
				var nameLabel = new Label
				{
					Padding = new Thickness(15, 10, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				// The path is relative to the cell's binding context, and nameof keeps it in step
				// with the property name on fdModel.
				nameLabel.SetBinding(Label.TextProperty, nameof(fdModel.ContraPartyNameA));
				// A dynamic resource reference, so the style follows later changes to the
				// "txt_h3_semi_bold" resource.
				nameLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_semi_bold");
				// The color is applied only when this application resource exists; otherwise the
				// label keeps what the style or default provides. A value set locally here takes
				// precedence over a style setter.
				if (Application.Current?.Resources.TryGetValue("bluelabel", out var blueLabelColor) == true)
				{
					nameLabel.SetValue(Label.TextColorProperty, blueLabelColor);
				}

				var amountLabel = new Label
				{
					Padding = new Thickness(0, 10, 15, 10),
					HorizontalTextAlignment = TextAlignment.End,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				amountLabel.SetBinding(Label.TextProperty, nameof(fdModel.TAmount));
				amountLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_semi_bold");
				// Bound per item, and as a local value it overrides any text color the style sets.
				amountLabel.SetBinding(Label.TextColorProperty, nameof(fdModel.AmountColor));

				var rowContent = new StackLayout
				{
					Spacing = 0,
					Padding = new Thickness(0),
					Margin = new Thickness(0),
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				// Adding order sets layout: the name sits above the amount in this vertical stack.
				rowContent.Children.Add(nameLabel);
				rowContent.Children.Add(amountLabel);

				var horizontalRow = new StackLayout
				{
					Spacing = 0,
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				horizontalRow.Children.Add(rowContent);

				// The 8-unit left margin leaves a strip of the accent panel's background showing
				// to the left of the white content.
				var whitePanel = new StackLayout
				{
					Margin = new Thickness(8, 0, 0, 0),
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					BackgroundColor = Colors.White
				};
				whitePanel.Children.Add(horizontalRow);

				var accentPanel = new StackLayout
				{
					Spacing = 0,
					Padding = new Thickness(0),
					Margin = new Thickness(0),
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = new Color(0.44705883f, 0.4627451f, 0.96862745f, 1f)
				};
				accentPanel.Children.Add(whitePanel);

				// The border supplies the rounded corners and shadow; the outer layout's 10 and 5
				// padding spaces neighbouring cards apart.
				var card = new Border
				{
					BackgroundColor = Colors.White,
					Stroke = Brush.LightGray,
					StrokeThickness = 1,
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
					Shadow = new Shadow
					{
						Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
						Offset = new Point(0, 5),
						Radius = 10f,
						Opacity = 0.3f
					},
					Content = accentPanel
				};

				var outerLayout = new StackLayout
				{
					Spacing = 0,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Margin = new Thickness(0),
					Padding = new Thickness(10, 5, 10, 5)
				};
				outerLayout.Children.Add(card);

				var viewCell = new ViewCell
				{
					View = outerLayout
				};
				// Returned as object; the cell holds the whole control tree built above.
				return viewCell;
			}
		}
}
