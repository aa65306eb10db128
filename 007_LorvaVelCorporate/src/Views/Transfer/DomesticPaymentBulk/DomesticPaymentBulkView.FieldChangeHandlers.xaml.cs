/*
 * Each handler copies the current value of the control that raised it into the BatchPaymentModel
 * bound to that control, so every edit reaches the model as it happens. A type check runs first:
 * the sender must be the expected control kind and its BindingContext must be a BatchPaymentModel,
 * or the event is ignored. Text values are stored as raw strings with no parsing or validation.
 */
using LorvaVel.Corporate.ViewModel.DomesticPaymentBulk;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk;

public partial class DomesticPaymentBulkView : ContentPage, IQueryAttributable
{
    private void OnBeneficiaryNameTextChanged(object sender, TextChangedEventArgs e)
    {
        // The property pattern checks the control type and captures its model in one step, so a
        // single page-level handler serves whichever BatchPaymentModel the entry is bound to.
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        // This cast cannot fail, because the pattern above has already shown that sender is an
        // Entry.
        var text = ((Entry)sender).Text;

        bindingContext.BeneficiaryName = text;
    }
    private void OnBeneficiaryBankTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.BeneficiaryBank = text;
    }
    private void OnAccountNumberTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.AccountNumber = text;
    }
    /// <summary>
    /// Writes the same flag as OnisIndicativeExchangeRateCheckedChanged, so either handler name in
    /// the markup gives the same model state.
    /// </summary>
    private void OnisIndicativeExchangeRateChanged(object sender, CheckedChangedEventArgs e)
    {
        if (sender is not CheckBox { BindingContext: BatchPaymentModel bindingContext })
            return;

        var check = ((CheckBox)sender).IsChecked;

        bindingContext.isIndicativeExchangeRate = check;
    }
    private void OnExchangeRateTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        // The rate stays text: typing "1.25" stores the string "1.25", and no number is produced
        // here.
        var check = ((Entry)sender).Text;

        bindingContext.ExchangeRate = check;
    }
    private void OnisIndicativeExchangeRateCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (sender is not CheckBox { BindingContext: BatchPaymentModel bindingContext })
            return;

        var check = ((CheckBox)sender).IsChecked;

        bindingContext.isIndicativeExchangeRate = check;
    }
    private void OnEquivalentAmountTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.EquivalentAmount = text;
    }
    private void OnEmailTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.Email = text;
    }
    private void OnRemarkTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.Remark = text;
    }
    private void OnNarrationTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        var text = ((Entry)sender).Text;

        bindingContext.Narration = text;
    }
    private void OnAmountTextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not Entry { BindingContext: BatchPaymentModel bindingContext })
            return;

        // Amount is also kept as typed, so "1500" is stored as that string, including partial or
        // non-numeric input part-way through an edit.
        var text = ((Entry)sender).Text;

        bindingContext.Amount = text;
    }
}
