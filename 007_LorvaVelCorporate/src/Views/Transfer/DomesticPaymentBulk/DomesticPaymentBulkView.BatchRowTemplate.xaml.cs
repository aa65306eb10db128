/*
 * Builds, in code, the ViewCell for one row of a list: a white vertical stack of caption/value
 * rows, then a gap-line-gap separator. Each row is a two-column grid with a localized caption on
 * the left and a label on the right bound to a property of the cell's binding context. The
 * exchange rate and equivalent amount rows are both shown or hidden by the same
 * isIndicativeExchangeRate binding. The value text color comes from FindStaticResource, which
 * searches parentValues first and then application resources.
 */
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk {
    public partial class DomesticPaymentBulkView : global::Microsoft.Maui.Controls.ContentPage, global::Microsoft.Maui.Controls.IQueryAttributable {
        private sealed partial class aai {
            internal object LoadDataTemplate() {
                var cell = new ViewCell();
                var nameScope = new NameScope();
                // Each cell gets its own NameScope, so the "lblIndi" registration below is local
                // to that cell.
                NameScope.SetNameScope(cell, nameScope);

                var stack = new StackLayout {
                    Spacing = 5d,
                    Padding = new Thickness(0d),
                    BackgroundColor = Colors.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0d, 0d, 0d, 10d)
                };

                // The order of these adds is the top-to-bottom display order of the rows.
                stack.Children.Add(CreateDetailRow(DraraRiaResx.lbl_beneficiary_details_colon, "BeneficiaryName", out _));
                stack.Children.Add(CreateDetailRow(DraraRiaResx.lbl_bank_colon, "BeneficiaryBank", out _));
                stack.Children.Add(CreateDetailRow(DraraRiaResx.account_numberCol, "AccountNumber", out _));

                var exchangeRateRow = CreateDetailRow(DraraRiaResx.label_IndicativeExchangeRate, "ExchangeRate", out var indicativeRateLabel);
                // The binding is on the whole grid, so caption and value hide together when the
                // flag is false.
                exchangeRateRow.SetBinding(VisualElement.IsVisibleProperty, "isIndicativeExchangeRate");
                ((INameScope)nameScope).RegisterName("lblIndi", indicativeRateLabel);
                // StyleId is filled only when it is unset, giving the label the same identifier as
                // its registered name.
                if (indicativeRateLabel.StyleId == null) {
                    indicativeRateLabel.StyleId = "lblIndi";
                }
                stack.Children.Add(exchangeRateRow);

                var equivalentAmountRow = CreateDetailRow(DraraRiaResx.label_equivalent_amount, "EquivalentAmount", out _);
                // This uses the same flag as the exchange rate row, so the two rows always appear
                // or disappear as a pair.
                equivalentAmountRow.SetBinding(VisualElement.IsVisibleProperty, "isIndicativeExchangeRate");
                stack.Children.Add(equivalentAmountRow);

                stack.Children.Add(CreateDetailRow(DraraRiaResx.lbl_emails_colon, "Email", out _));
                stack.Children.Add(CreateDetailRow(DraraRiaResx.label_Remark_colon, "Remark", out _));
                stack.Children.Add(CreateDetailRow(DraraRiaResx.label_internal_remark_col, "Narration", out _));
                stack.Children.Add(CreateDetailRow(DraraRiaResx.amount_label_colon, "Amount", out _));

                // With Spacing 5 between children, this gives 5 spacing, a 5-unit gap, 5 spacing,
                // a 1-unit gray line, 5 spacing and another 5-unit gap.
                stack.Children.Add(CreateSeparator(5d, Colors.Transparent));
                stack.Children.Add(CreateSeparator(1d, Colors.LightGray));
                stack.Children.Add(CreateSeparator(5d, Colors.Transparent));

                cell.View = stack;
                return cell;
            }

            private Grid CreateDetailRow(string caption, string valuePath, out Label captionLabel) {
                var grid = new Grid {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d
                };
                // The two equal star columns split the width evenly: in a 300-unit-wide row,
                // caption and value get 150 each.
                grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.5, GridUnitType.Star)));
                grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.5, GridUnitType.Star)));

                captionLabel = new Label { Text = caption };
                Grid.SetRow(captionLabel, 0);
                Grid.SetColumn(captionLabel, 0);
                // The style is a dynamic resource, so it follows later changes to the
                // "txt_h5_bold" resource.
                captionLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_bold");
                grid.Children.Add(captionLabel);

                var valueLabel = new Label();
                Grid.SetRow(valueLabel, 0);
                Grid.SetColumn(valueLabel, 1);
                valueLabel.SetBinding(Label.TextProperty, valuePath);
                valueLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");
                // The color is looked up once, when the row is built; later resource changes are
                // not tracked.
                valueLabel.SetValue(Label.TextColorProperty, FindStaticResource("greyishBrown"));
                grid.Children.Add(valueLabel);

                return grid;
            }

            private static BoxView CreateSeparator(double height, Color color) {
                return new BoxView {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = height,
                    BackgroundColor = color
                };
            }

            private object FindStaticResource(string key) {
                // The first VisualElement in parentValues that holds the key wins, and entries
                // that are not VisualElements are skipped. Application resources are searched only
                // after that, and null is returned if neither has the key.
                if (parentValues != null) {
                    foreach (var parent in parentValues) {
                        if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value)) {
                            return value;
                        }
                    }
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue)) {
                    return appValue;
                }
                return null;
            }
        }
    }
}
