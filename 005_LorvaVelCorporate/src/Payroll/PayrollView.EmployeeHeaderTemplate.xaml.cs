/*
 * Builds a payroll header view in code: a two-by-two grid of bold, localized labels, each made by
 * one shared helper, wrapped in a transparent stack layout with no padding.
 */
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Payroll;

// [XamlCompilation] stands once, in PayrollView.xaml.cs
//[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PayrollView : ContentPage, IQueryAttributable
{
       private static object LoadEmployeeHeaderTemplate()
       {
              // Star widths divide the width that remains after column spacing in a 60/40 ratio;
              // for example, at 505 units wide, 5 go to spacing and the columns get 300 and 200.
              var headerGrid = new Grid
              {
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     ColumnSpacing = 5,
                     RowSpacing = 10,
                     RowDefinitions =
                     {
                            new RowDefinition(GridLength.Auto),
                            new RowDefinition(GridLength.Auto)
                     },
                     ColumnDefinitions =
                     {
                            new ColumnDefinition(new GridLength(0.6, GridUnitType.Star)),
                            new ColumnDefinition(new GridLength(0.4, GridUnitType.Star))
                     }
              };

              // Grid.Add takes the column before the row, so name and ID fill the top row and
              // account number and amount fill the bottom row.
              headerGrid.Add(CreateHeaderLabel(DraraRiaResx.employee_name), 0, 0);
              headerGrid.Add(CreateHeaderLabel(DraraRiaResx.employee_id), 1, 0);
              headerGrid.Add(CreateHeaderLabel(DraraRiaResx.label_AccountNumber), 0, 1);
              headerGrid.Add(CreateHeaderLabel(DraraRiaResx.amount_label), 1, 1);

              var container = new StackLayout
              {
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     Spacing = 0,
                     BackgroundColor = Colors.Transparent,
                     Padding = new Thickness(0)
              };
              container.Children.Add(headerGrid);
              return container;
       }

       private static Label CreateHeaderLabel(string text)
       {
              // Only the text comes from the caller, so all four headers share the same colour,
              // alignment and margin.
              var label = new Label
              {
                     Text = text,
                     TextColor = Colors.Black,
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     VerticalOptions = LayoutOptions.Start,
                     HorizontalTextAlignment = TextAlignment.Start,
                     VerticalTextAlignment = TextAlignment.Start,
                     Margin = new Thickness(0, 0, 0, 0)
              };
              // The style is bound by key, so the label follows the "txt_h4_bold" resource instead
              // of a value fixed when the label is created.
              label.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
              return label;
       }
}
