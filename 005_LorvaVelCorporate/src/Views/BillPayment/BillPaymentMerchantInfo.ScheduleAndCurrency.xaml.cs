/*
 * Partial page code that fills the bill-payment form through the shared view model `vm`. It can
 * fill the form from scheduled-payment entries, setting account, consumer number, amount, notes,
 * order name and frequency. It can rebuild the currency dropdown from the merchant validation
 * list. It also records whether the date picker's clear button was used, then re-runs
 * `ValidateForm` to enable or disable the submit button.
 */
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Shared;
using Microsoft.Maui.Controls.Shapes;
using LorvaVel.Corporate.Models;
using System.Security.Cryptography.Xml;
using Microsoft.Maui.Controls.Xaml;
using System.Drawing;
using Image = Microsoft.Maui.Controls.Image;
using LorvaVel.Corporate.ViewModel;


namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : IQueryAttributable
{
    #region populate from payment signposting
    /// <summary>
    /// populate signpost from FP schedule
    /// </summary>
    /// <param name="FPlist"></param>
    private void PopulateFromFPSchedule(IList<BillPaymentFPScheduleModel> FPlist)
    {
        vm.IsRecurringControlVisible = true;
        vm.IsFavouriteIconVisible = false;

        // Each entry overwrites the selections, but its consumer number is appended and the
        // frequency options are added again on every pass.
        foreach (var item in FPlist)
        {
            // Yields null when no pay-from account matches the entry's source account.
            vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(item.SourceAccountNumber)).FirstOrDefault();
            // The focus and unfocus handlers are called with null sender and args around the
            // consumer-number assignment.
            txtConsumerNumberEducation_Focused(null, null);
            // Removes the space-free prefilled text from the entry's number, then any spaces. For
            // example, prefilled "AB 12" and entry "AB12 345" append "345".
            vm.ConsumerNumber.Value += item.ConsumerNumber.Replace((!string.IsNullOrEmpty(vm.PrefilledData)) ? vm.PrefilledData.Replace(" ", "") : " ", "").Replace(" ", "");
            txtConsumerNumberEducation_Unfocused(null, null);

            FormattedAmountEntry? customAmount = txtDebitAmount.FindByName("customAmount") as FormattedAmountEntry;
            if (customAmount != null)
            {
                // Text-change reactions are switched off before the debit amount is assigned
                // below.
                customAmount.ShouldReactToTextChanges = false;
            }
            vm.DebitAmount.Value = item.Amount;
            vm.Notes.Value = item.Remarks;

            // The note editor is shown and filled only when the entry has remarks.
            if (!String.IsNullOrEmpty(vm.Notes.Value))
            {
                CustomEditor editor = txtNote.FindByName("customText") as CustomEditor;
                if (editor != null)
                {
                    editor.IsVisible = true;
                    BoxView parentGrid = editor.Parent.Parent as BoxView;
                    editor.Text = vm.Notes.Value;
                }
            }

            vm.IsFromPayment = false;
            vm.IsReadOnlyFP = false;
            bttnCreateMerchantInfo.IsVisible = false;
            vm.StandingOrderName.Value = item.StandingOrderName;

            //Populate Frequency drop-down

            if (parseFrequency != null)
            {
                foreach (var frequency in parseFrequency)
                {
                    List<string> items = frequency.Select(x => x.Value).ToList();

                    // Starts at index 1, so the first value of each frequency group is skipped. A
                    // group of three values adds its second and third.
                    for (int i = 1; i < frequency.Count; i++)
                        vm.FrequencyItemsSource.Add(new PopupDropDownModel(items[i], items[i]));
                }
            }

            string freq = string.Empty;
            // Maps the numeric code to a label; for example, 30 gives "Monthly". An unlisted code
            // leaves `freq` empty.
            switch (Convert.ToInt32(item.Frequency))
            {
                case 20:
                    freq = "Weekly";
                    break;
                case 80:
                    freq = "Fortnightly";
                    break;
                case 40:
                    freq = "Quarterly";
                    break;
                case 30:
                    freq = "Monthly";
                    break;
                case 50:
                    freq = "Half-Yearly";
                    break;
                case 60:
                    freq = "Annually";
                    break;
            }
            // Matches on `OptionValue`, so the selection is null when no option has that label.
            vm.FrequencyItemSelected = vm.FrequencyItemsSource.Where(x => x.OptionValue.Equals(freq)).FirstOrDefault();
        }
    }
    #endregion

    #region Binding dropdown
    /// <summary>
    /// Binding currency dropdown
    /// </summary>
    public void BindCurrencyDropDown()
    {
        //If MF object for currency holds more than one entry
        if (billPaymentMerchantFieldValidationList.Count > 1)
        {
            //Clear source
            vm.CurrencyItemsSource.Clear();

            // Runs only when the list holds more than one entry; otherwise the existing currency
            // options stay unchanged.
            foreach (var item in billPaymentMerchantFieldValidationList)
            {
                //Add currency in list
                vm.CurrencyItemsSource.Add(new PopupDropDownModel(item.Currency, item.Currency));
            }
        }
    }
    #endregion

    #region custom calendar pick events
    private void JQ_OnClearDate1(object sender, CustomDatePickerClearEventArgs e)
    {
        // Both branches store whether the clear button was clicked and then re-validate the form.
        if (e.ClearButtonClicked)
        {
            vm.IsCalendarCancelButtonClicked = true;
            vm.IsButtonEnable = ValidateForm();
        }
        else
        {
            vm.IsCalendarCancelButtonClicked = false;
            vm.IsButtonEnable = ValidateForm();
        }
    }
    #endregion
}
