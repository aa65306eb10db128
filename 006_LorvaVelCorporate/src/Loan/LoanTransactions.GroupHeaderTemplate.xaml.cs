/*
 * Builds a grouped-list header row in code: a label bound to each group's Heading, styled from
 * application resources, placed in a transparent stack inside a ViewCell whose height comes from a
 * resource. Resource lookups go through a helper that returns null when there is no application or
 * no matching key.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Loan
{
    public partial class LoanTransactions : ContentPage, IQueryAttributable
    {
        private sealed partial class cd
        {
            internal object LoadDataTemplate()
            {
                var headingLabel = new Label
                {
                    Padding = new Thickness(15.0, 10.0, 15.0, 0.0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                headingLabel.SetBinding(Label.TextProperty, nameof(OperationalLoanTransactionModel.Heading));
                // Dynamic resource, so the label restyles if the style entry is replaced at
                // runtime.
                headingLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_semi_bold");
                // A one-time lookup: the colour is fixed when the cell is created.
                headingLabel.SetValue(Label.TextColorProperty, FindResource("blurple"));

                var headerLayout = new StackLayout
                {
                    FlowDirection = FlowDirection.MatchParent,
                    Padding = new Thickness(0.0),
                    IsVisible = true,
                    BackgroundColor = Colors.Transparent
                };
                headerLayout.Children.Add(headingLabel);

                var headerCell = new ViewCell
                {
                    Height = (double)FindResource("ImageIconSize2"),
                    View = headerLayout
                };
                return headerCell;
            }

            private static object FindResource(string key)
            {
                object value = null;
                // The value stays null when there is no current application or the key is absent.
                Application.Current?.Resources.TryGetValue(key, out value);
                return value;
            }
        }
    }
}
