/*
 * Builds the row layout for a payroll list in code: a ViewCell holding a vertical stack of a
 * 10-unit spacer, a two-by-two grid of labels, another 10-unit spacer and a 1-unit divider line.
 * LoadDataTemplate assembles the tree, using two helpers that change an element and return it so
 * they can sit inline in collection initializers. BindLabel places a label in a grid cell, binds
 * its text to a PayrollViewModel property name and attaches a style resource. WithResourceColor
 * gives the divider its color from a resource key.
 */
using LorvaVel.Corporate.ViewModel.Payroll;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Payroll;

public partial class PayrollView : ContentPage, IQueryAttributable
{
    private sealed partial class PayrollItemTemplate
    {
        /// <summary>
        /// Each call builds a new element tree, so every cell gets its own labels and bindings;
        /// nothing is shared between rows.
        /// </summary>
        internal object LoadDataTemplate()
        {

            // The stack's Spacing is 0, so vertical gaps come only from the spacer boxes. The
            // grid's 0.6 and 0.4 star columns split the width that is left after the 5-unit column
            // spacing: at 300 wide, 295 remains, giving columns of 177 and 118. Row 0 holds Name
            // and Id, and row 1 holds AccountNumber and Amount.
            StackLayout template_1 = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                Children =
                        {
                            new BoxView
                            {
                                // This transparent box exists only to make the 10-unit gap above
                                // the grid.
                                HeightRequest =10, Color = Colors.Transparent,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            },
                            new Grid
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Start,
                                ColumnSpacing = 5,
                                RowSpacing = 10,
                                RowDefinitions =
                                {
                                    new RowDefinition { Height = GridLength.Auto },
                                    new RowDefinition { Height = GridLength.Auto }
                                },
                                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(.6, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(.4, GridUnitType.Star) } },
                                Children =
                                    {

                                        BindLabel(new Label
                                        {
                                            TextColor=Colors.Black,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions=LayoutOptions.Start,
                                            HorizontalTextAlignment=TextAlignment.Start,
                                            VerticalTextAlignment=TextAlignment.Start,
                                            Margin=new Thickness(0,0,0,0),
                                        }, 0, 0, nameof(PayrollViewModel.Name)),
                                        BindLabel(new Label
                                        {
                                            TextColor=Colors.Black,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions=LayoutOptions.Start,
                                            HorizontalTextAlignment=TextAlignment.Start,
                                            VerticalTextAlignment=TextAlignment.Start,
                                            Margin=new Thickness(0,0,0,0),
                                        }, 0, 1, nameof(PayrollViewModel.Id)),
                                        BindLabel(new Label
                                        {
                                            TextColor=Colors.Black,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions=LayoutOptions.Start,
                                            HorizontalTextAlignment=TextAlignment.Start,
                                            VerticalTextAlignment=TextAlignment.Start,
                                            Margin=new Thickness(0,0,0,0),
                                        }, 1, 0, nameof(PayrollViewModel.AccountNumber)),

                                        BindLabel(new Label
                                        {
                                            TextColor=Colors.Black,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.Start,
                                            HorizontalTextAlignment=TextAlignment.Start,
                                            VerticalTextAlignment=TextAlignment.Start,
                                            Margin=new Thickness(0,0,0,0),
                                        }, 1, 1, nameof(PayrollViewModel.Amount))
                                    }
                            },
                            new BoxView
                            {
                                HeightRequest=10, Color = Colors.Transparent, HorizontalOptions = LayoutOptions.FillAndExpand
                            },
                            WithResourceColor(new BoxView
                            {
                                HeightRequest=1, HorizontalOptions = LayoutOptions.FillAndExpand
                            }, "grayCCC"),
                        }
            };
            // The stack becomes the View of a ViewCell, the cell type that hosts an arbitrary
            // layout.
            return new ViewCell()
            {
                View = template_1
            };

        }

        /// <summary>
        /// Row and column are zero-based grid indexes. The same label instance is returned, which
        /// lets the call appear directly inside the grid's Children initializer.
        /// </summary>
        private static Label BindLabel(Label label, int row, int column, string path)
        {
            // These attached properties are read by the parent Grid; without them every label
            // would land in cell 0,0.
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            // The path is resolved against the cell's binding context, so it shows text only when
            // that context exposes a property with this name.
            label.SetBinding(Label.TextProperty, path);
            // The style is looked up by key from the resources and follows changes to that
            // resource. Values set directly in the initializer, such as TextColor, take precedence
            // over the style's setters.
            label.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            return label;
        }

        private static BoxView WithResourceColor(BoxView box, string key)
        {
            // The divider's initializer sets no Color, so its color comes entirely from this
            // resource key.
            box.SetDynamicResource(BoxView.ColorProperty, key);
            return box;
        }
    }
}
