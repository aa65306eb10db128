/*
 * Prefills the bill payment page from navigation query data. Shell passes a dictionary to
 * ApplyQueryAttributes, and the entry under the transaction-post-data key, a string map keyed by
 * numeric field codes, is spread over the recurring control, the payment method dropdown and the
 * favorites view. Separately, the view model is read from the binding context whenever the page
 * appears. A null or empty query changes nothing.
 */
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Shared;
//using LorvaVel.Shared.Additionals; // namespace not in this program
using LorvaVel.Shared.Constants;
//using LorvaVel.Shared.Infastructure; // namespace not in this program
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Views;
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Generic;
//using LorvaVel.Shared.Extentions; // namespace not in this program
//using LorvaVel.Helper.Additional; // namespace not in this program
//using LorvaVel.Helper.Enums; // namespace not in this program
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate.BillPayment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillPaymentView : ContentPage, IQueryAttributable
    {
        private BillPaymentViewViewModel _vm { get; set; }

        public BillPaymentView()
        {
            InitializeComponent();
            // The binding context is read again on every Appearing, so _vm follows whatever
            // context is set before the page shows; it is null when the context is not a
            // BillPaymentViewViewModel.
            this.Appearing += (sender, e) =>
            {
                _vm = this.BindingContext as BillPaymentViewViewModel;
            };
        }


        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Count > 0)
            {
                // A non-empty query without the transaction key triggers Debug.Fail in debug
                // builds and leaves every control untouched.
                if (!query.ContainsKey(FlxHelper.Flx_TransactionPostData))
                {
                    System.Diagnostics.Debug.Fail("Query object does not contain transaction data!");
                    return;
                }

                // The as-cast yields null for any other value type, and then nothing is filled;
                // each later indexer read throws KeyNotFoundException if its field code is absent.
                var transaction = query[FlxHelper.Flx_TransactionPostData] as Dictionary<string, string>;
                if (transaction != null)
                {
                    // for Recurring Control
                    RecurringControl.IsNoEndVisible = transaction["1308"].Equals("3");

                    string frequency = transaction["1302"];
                    string startDate = transaction["1305"];
                    string recurringAmount = transaction["1306"];
                    string numberOfPayment = transaction["1303"];
                    string endDate = transaction["1307"];
                    var frequencyTypeModel = RecurringHelper.GetFrequencyTypeFromFlxCode(frequency);

                    // An unparsable start date keeps the control's current StartDate.
                    if (DateTime.TryParse(startDate, out var recurringStartDate))
                    {
                        RecurringControl.StartDate = recurringStartDate;
                    }

                    RecurringControl.Amount = recurringAmount.ToMoneyFormat();
                    RecurringControl.Occurance = numberOfPayment;
                    RecurringControl.SelectedFrequency = frequencyTypeModel;

                    // for Payment Method DropDown
                    string paymentMethod = transaction["25803"];
                    PaymentMethodDropDown.SetSelectedItemFromPaymentMethod(paymentMethod);

                    // for Favorite
                    addtoFavoritesView.AlertMessage = (transaction["1407"] ?? "").Trim();
                    addtoFavoritesView.IsFavorite = transaction["1401"].Equals("01");

                    // Splitting "1500" on commas gives one code, so the loop checks only that
                    // field: a non-empty value becomes the favorite name and ends the loop, while
                    // an empty one leaves Name unchanged.
                    var descriptions = "1500".Split(",");
                    foreach (var description in descriptions)
                    {
                        var desFromFieldCode = transaction[description.Trim()];
                        if (string.IsNullOrEmpty(desFromFieldCode))
                            continue;
                        else
                        {
                            addtoFavoritesView.Name = desFromFieldCode;
                            break;
                        }
                    }
                }
            }
        }
    }
}
