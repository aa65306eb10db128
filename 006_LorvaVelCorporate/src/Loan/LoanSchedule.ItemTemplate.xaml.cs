/*
 * Builds in code a list cell that shows one loan schedule entry as a white rounded card with a
 * drop shadow, holding seven two-column header/value rows. LoadLoanScheduleItemTemplate assembles
 * the cell and calls CreateScheduleRow once for each field. CreateScheduleRow binds each value
 * label to a LoanScheduleModel property path and uses FindStaticResource for the fixed grey text
 * colour. None of the labels hold data themselves: every value resolves through bindings against
 * whatever BindingContext the returned cell is later given.
 */
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Loan;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;

namespace LorvaVel.Corporate.Loan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoanSchedule : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Creates a fresh ViewCell on every call, so cells share no view objects. It is returned
        /// as object, and the bindings only work if the cell's BindingContext exposes the
        /// LoanScheduleModel property names used below.
        /// </summary>
        private object LoadLoanScheduleItemTemplate()
        {
            var cell = new ViewCell();

            var outerLayout = new StackLayout
            {
                Spacing = 0d,
                Margin = new Thickness(0d),
                VerticalOptions = LayoutOptions.Start
            };

            // The margin is 10 on the left, top and right and 0 at the bottom, so stacked cards
            // are separated only by their top margins. The shadow is black, offset 5 downward,
            // with radius 10 and opacity 0.3.
            var card = new Border
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10d),
                Margin = new Thickness(10d, 10d, 10d, 0d),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7d) },
                Shadow = new Shadow
                {
                    Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                    Offset = new Point(0d, 5d),
                    Radius = 10f,
                    Opacity = 0.3f
                }
            };

            var content = new StackLayout
            {
                Margin = new Thickness(0d),
                Spacing = 10d,
                Padding = new Thickness(0d),
                BackgroundColor = Colors.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var dateRow = CreateScheduleRow(BankFlexResx.label_date, nameof(LoanScheduleModel.ScheduleDate), false);
            // Only the date row has its spacing set to zero; the other six rows keep the
            // RowSpacing of 10 set in CreateScheduleRow.
            dateRow.RowSpacing = 0d;
            dateRow.ColumnSpacing = 0d;
            content.Children.Add(dateRow);
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_principal, nameof(LoanScheduleModel.PrincipalAmountDue), false));
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_interest, nameof(LoanScheduleModel.InterestAmountDue), false));
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_total_repayment, nameof(LoanScheduleModel.TotalAmountDue), false));
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_overdue_balance, nameof(LoanScheduleModel.OverdueAmount), false));
            // Only the Status and outstanding balance rows pass true, so their text colour follows
            // the bound AmountColor, while the other five rows use the fixed grey.
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_status_without_colon, nameof(LoanScheduleModel.Status), true));
            content.Children.Add(CreateScheduleRow(BankFlexResx.label_outstanding_balance, nameof(LoanScheduleModel.PrincipalBalance), true));

            card.Content = content;
            outerLayout.Children.Add(card);
            cell.View = outerLayout;
            return cell;
        }

        private Grid CreateScheduleRow(string header, string valuePath, bool useAmountColor)
        {
            var grid = new Grid { RowSpacing = 10d };
            // The two 0.5-star columns share the width equally, giving header and value half the
            // row each.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });

            var headerLabel = new Label { Text = header };
            Grid.SetRow(headerLabel, 0);
            Grid.SetColumn(headerLabel, 0);
            // A dynamic resource reference keeps the style in step if the resource is replaced
            // later.
            headerLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_bold");
            grid.Children.Add(headerLabel);

            var valueLabel = new Label();
            Grid.SetRow(valueLabel, 0);
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath));
            if (useAmountColor)
            {
                valueLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(LoanScheduleModel.AmountColor)));
            }
            else
            {
                // Unlike the styles, this colour is looked up once, when the row is built, and
                // does not follow later resource changes.
                valueLabel.SetValue(Label.TextColorProperty, FindStaticResource("greyishBrown"));
            }
            valueLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");
            grid.Children.Add(valueLabel);

            return grid;
        }

        /// <summary>
        /// Page resources are searched before application resources, so a page-level key of the
        /// same name wins. The method returns null when neither dictionary has the key or when
        /// Application.Current is null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
