/*
 * Shows a loan repayment schedule page whose whole UI is built in code: a scrolling list of
 * instalments above a totals panel with the principal balance. The constructor first builds the
 * view tree, where every binding names only a property path. It then assigns a
 * LoanScheduleModelSet as the page's BindingContext, and that is when those paths resolve. The
 * data is a fixed set of instalments plus one totals record. A loan account id comes either from
 * the value hard-coded in loadData or from Shell query parameters in ApplyQueryAttributes, and in
 * both cases it is copied onto the bound view model.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Loan
{
    public partial class LoanSchedule : ContentPage, IQueryAttributable
    {
        #region ViewModel Properties

        /// <summary>
        /// Set only in ApplyQueryAttributes and bound to no view, so it stays null until a query
        /// with a matching key arrives.
        /// </summary>
        public string LoanAccountId { get; set; }
        #endregion

        public LoanSchedule()
        {
            // Bindings declared here only name property paths; they resolve once loadData assigns
            // the BindingContext, which flows down to every control in Content.
            BuildLayout();

            loadData();


        }

        private void BuildLayout()
        {
            // Each generated item's BindingContext is one LoanScheduleModel from ItemsSource, so
            // the template's labels bind directly to that record's properties.
            var scheduleList = new CollectionView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var scheduleDate = new Label { FontAttributes = FontAttributes.Bold };
                    scheduleDate.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.ScheduleDate));

                    var principalAmountDue = new Label();
                    principalAmountDue.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.PrincipalAmountDue));

                    var interestAmountDue = new Label();
                    interestAmountDue.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.InterestAmountDue));

                    var totalAmountDue = new Label();
                    totalAmountDue.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.TotalAmountDue));

                    var overdueAmount = new Label();
                    overdueAmount.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.OverdueAmount));

                    var status = new Label { FontAttributes = FontAttributes.Bold };
                    status.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.Status));
                    // The status text takes its colour from the same record's AmountColor; in the
                    // sample data that is red for Overdue, green for Paid and blue for Due.
                    status.SetBinding(Label.TextColorProperty, nameof(LoanScheduleModel.AmountColor));

                    return new VerticalStackLayout
                    {
                        Padding = 10,
                        Spacing = 4,
                        Children =
                        {
                            scheduleDate,
                            principalAmountDue,
                            interestAmountDue,
                            totalAmountDue,
                            overdueAmount,
                            status
                        }
                    };
                })
            };
            // Resolves against the page-level LoanScheduleModelSet, not against an instalment
            // record.
            scheduleList.SetBinding(ItemsView.ItemsSourceProperty, nameof(LoanScheduleModelSet.RepaymentSchedule));

            var principalBalance = new Label { FontAttributes = FontAttributes.Bold };
            principalBalance.SetBinding(Label.TextProperty, nameof(LoanScheduleModel.PrincipalBalance));
            principalBalance.SetBinding(Label.TextColorProperty, nameof(LoanScheduleModel.AmountColor));

            var totals = new VerticalStackLayout
            {
                Padding = 10,
                Children = { principalBalance }
            };
            // Rebinding this panel's BindingContext to the set's Totals makes the inner label
            // bindings resolve against the totals LoanScheduleModel instead of against the set
            // itself.
            totals.SetBinding(BindableObject.BindingContextProperty, nameof(LoanScheduleModelSet.Totals));

            // Row 1 is sized to the totals panel and row 0 takes all remaining height, so the
            // totals stay at the bottom while the list scrolls above them.
            var layout = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto)
                }
            };
            layout.Add(scheduleList, 0, 0);
            layout.Add(totals, 0, 1);

            Content = layout;
        }

        public void loadData()
        {
            // Only the first instalment sets OverdueAmount; the others leave it unassigned, so
            // their overdue label shows whatever default value the model holds.
            var schedule = new LoanScheduleModelSet
            {
            
                RepaymentSchedule = new List<LoanScheduleModel>
            {
                new LoanScheduleModel
                {
                    ScheduleDate = "15/09/2024",
                    PrincipalAmountDue = "$2,000",
                    InterestAmountDue = "$500",
                    TotalAmountDue = "$2,500",
                    OverdueAmount = "$1,150",
                    Status = "Overdue",
                    AmountColor = Colors.Red
                },
                new LoanScheduleModel
                {
                    ScheduleDate = "17/10/2024",
                    PrincipalAmountDue = "$2,500",
                    InterestAmountDue = "$600",
                    TotalAmountDue = "$3,100",
                  
                    Status = "Paid",
                    AmountColor = Colors.Green
                },
                new LoanScheduleModel
                {
                    ScheduleDate = "15/11/2024",
                    PrincipalAmountDue = "$2,800",
                    InterestAmountDue = "$700",
                    TotalAmountDue = "$3,500",
                 
                    Status = "Paid",
                    AmountColor = Colors.Green
                },
                new LoanScheduleModel
                {
                    ScheduleDate = "17/12/2024",
                    PrincipalAmountDue = "$3,200",
                    InterestAmountDue = "$800",
                    TotalAmountDue = "$4,000",
                 
                    Status = "Paid",
                    AmountColor = Colors.Green
                },
                new LoanScheduleModel
                {
                    ScheduleDate = "17/12/2024",
                    PrincipalAmountDue = "$3,500",
                    InterestAmountDue = "$900",
                    TotalAmountDue = "$4,400",
                  
                    Status = "Due",
                    AmountColor = Colors.Blue
                },
                new LoanScheduleModel
                {
                    ScheduleDate = "17/01/2025",
                    PrincipalAmountDue = "$3,800",
                    InterestAmountDue = "$1,000",
                    TotalAmountDue = "$4,800",
                  
                    Status = "Due",
                    AmountColor = Colors.Blue
                }
            },
                Totals = new LoanScheduleModel
                {
                    PrincipalAmountDue = "$2,700.00",
                    PrincipalBalance = "$12,600.00",
                    AmountColor = Colors.Blue
                }
            };

            // Assigning the context here is what makes every binding created in BuildLayout
            // resolve and display.
            this.BindingContext = schedule;
            // This check always matches because schedule was just assigned; the id it writes is
            // replaced if ApplyQueryAttributes later receives a LoanAccountId key.
            if (BindingContext is LoanScheduleModelSet vm )
            {
                // Pass the loan account number to the ViewModel
                vm.LoanAccountId = "7899009878997";
               
            }
        }
        /// <summary>
        /// Shell calls this with navigation query parameters; when the LoanAccountId key is present
        /// its value overrides the id set in loadData, and when it is absent nothing changes.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.ContainsKey(nameof(LoanAccountId)))
            {
                // The as cast yields null when the value is not a string, and that null is still
                // stored and forwarded to the view model.
                LoanAccountId = query[nameof(LoanAccountId)] as string;
                if (BindingContext is LoanScheduleModelSet vm)
                {
                    // Pass the loan account number to the ViewModel
                    vm.LoanAccountId = LoanAccountId;
                }
            }
        }
    }
}
