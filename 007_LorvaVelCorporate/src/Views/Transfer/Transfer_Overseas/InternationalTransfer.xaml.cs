/*
 * Code-behind for an overseas transfer page that passes taps, focus, text changes and validation
 * results from the form to InternationalTransferViewModel, which it creates and binds itself.
 * Several handlers also recolour the option buttons from application resources, so the picked
 * choice stands out and the others turn grey. Typed currency text is matched against
 * AppAccessRights.Self.CurrencyCodes, and the result decides whether WellformBalanceCheckAsync
 * runs and fills ToAccountCCY. The Next button validates only the account id when the first credit
 * account tab is selected, and the whole PaymentDetails form otherwise.
 */
using System;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;

using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;

using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using static Microsoft.Maui.LifecycleEvents.AndroidLifecycle;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InternationalTransfer : ContentPage,IQueryAttributable
{
	public InternationalTransfer()
	{
        // The same instance goes into viewModel and ViewModel and becomes the BindingContext
        // before InitializeComponent, so bindings made while the XAML loads can resolve against
        // it.
        viewModel = this.ViewModel = new InternationalTransferViewModel();
        BindingContext = viewModel;
        InitializeComponent();
 
    }
    #region rectangle click event

    //DebitAcc
    private void OnDebitAccPayFromClickedEvent(object sender, MaterializeEventArgs e)
    {
        viewModel.DebitAccountEntryTapped();
    }
    private void DebitAccountAsOfDateClick(object sender, MaterializeEventArgs e)
    {
        viewModel.DebitAccountAsOfDateEntryTapped();
    }

    //CreditAcc
    private void ToAccountEntryCustTypeevent(object sender, CommunityToolkit.Maui.Views.MaterializeButtonStateChangedEventArgs e)
    {
        // The tapped button's text is stored as the beneficiary type before the view model reacts;
        // ColorsChange_CustBorder runs before the highlight so the secondary colour is applied
        // last.
        viewModel.SelectedLovPayToAcc.BeneficiaryType = e.CurrentButton.Text;
        viewModel.ToAccountTypeEntryTapped();

        ColorsChange_CustBorder();
        var currentBtn = e.CurrentButton;
        currentBtn.BackgroundColor = (Color)Application.Current.Resources["SecondaryColor"];
        currentBtn.TextColor = (Color)Application.Current.Resources["White"];
        currentBtn.ForegroundColor = (Color)Application.Current.Resources["SecondaryColor"];

    }
    private void OnLocalBankClicked(object sender, CommunityToolkit.Maui.Views.MaterializeButtonStateChangedEventArgs e)
    {
        // Choosing local bank greys out the in-house button, and OnInHouseClicked does the
        // reverse, so only the tapped one keeps its look.
        BtnInHouse.BackgroundColor = (Color)Application.Current.Resources["Gray600"];
        BtnInHouse.TextColor = (Color)Application.Current.Resources["Black"];
        BtnInHouse.ForegroundColor = (Color)Application.Current.Resources["Gray600"];

        viewModel.LocalBankEntryTappedcommand.Execute(null);
    }
    private void OnInHouseClicked(object sender, CommunityToolkit.Maui.Views.MaterializeButtonStateChangedEventArgs e)
    {
        BtnLocalBank.BackgroundColor = (Color)Application.Current.Resources["Gray600"];
        BtnLocalBank.TextColor = (Color)Application.Current.Resources["Black"];
        BtnLocalBank.ForegroundColor = (Color)Application.Current.Resources["Gray600"];

        viewModel.InHouseEntryTappedcommand.Execute(null);
    }
    private void ToAccountEntryClicked(object sender, MaterializeEventArgs e)
    {
        // If the local bank command can run, the tap goes straight through; otherwise the in-house
        // command runs first and then the tap.
        if (viewModel.LocalBankEntryTappedcommand.CanExecute(null))
        {
            viewModel.ToAccountEntryTapped();
        }
        else
        {
            viewModel.InHouseEntryTappedcommand.Execute(null);
            viewModel.ToAccountEntryTapped();
        }
    }
    private void ToAccountAddClicked(object sender, MaterializeEventArgs e)
    {
        // IsChecked is bound to IsCorporate.Value and IsIndividual.Value again on each add;
        // Corporate is then highlighted, both bank buttons are greyed and its text becomes the
        // beneficiary type.
        BtnCorporate.SetBinding(MaterializeButton.IsCheckedProperty, new Binding("IsCorporate.Value", source: viewModel));
        BtnIndividual.SetBinding(MaterializeButton.IsCheckedProperty, new Binding("IsIndividual.Value", source: viewModel));

        ColorsChange_CustBorder();

        var currentBtn = BtnCorporate;
        currentBtn.BackgroundColor = (Color)Application.Current.Resources["SecondaryColor"];
        currentBtn.TextColor = (Color)Application.Current.Resources["White"];
        currentBtn.ForegroundColor = (Color)Application.Current.Resources["SecondaryColor"];

        BtnInHouse.BackgroundColor = (Color)Application.Current.Resources["Gray600"];
        BtnInHouse.TextColor = (Color)Application.Current.Resources["Black"];
        BtnInHouse.ForegroundColor = (Color)Application.Current.Resources["Gray600"];

        BtnLocalBank.BackgroundColor = (Color)Application.Current.Resources["Gray600"];
        BtnLocalBank.TextColor = (Color)Application.Current.Resources["Black"];
        BtnLocalBank.ForegroundColor = (Color)Application.Current.Resources["Gray600"];

        viewModel.SelectedLovPayToAcc.BeneficiaryType = BtnCorporate.Text;
    }
    //payment purpose
    private void PaymentPurposeEntryTapped(object sender, EventArgs e)
    {
        viewModel.PaymentPurposeEntryTapped();
    }
    //narration
    private void OnNarrationEntryTapped(object sender, EventArgs e)
    {
        // Nothing happens when EntryTappedCommand is null; otherwise the current narration is
        // passed as the parameter.
        viewModel.EntryTappedCommand?.Execute(viewModel.Narration);
    }
    #endregion
    private async void OnNarrationEntryHasFocus(object? sender, FocusEventArgs e)
    {
        // Scrolls EntryNarration so that element sits in the centre, with no animation.
        await EntryNarration.ScrollToAsync(EntryNarration, ScrollToPosition.Center, false);
    }
    #region LOBChecked change
    private void LobChanged(object sender, RadioButtonGroup.RadioButtonGroupCheckChangedEventArgs e)
    {
        // Any non-null selection sets LOB, but only an AccountDetails item also sets AccountCCY.
        if (e.NewSelectedItem is var accdt && accdt != null)
        {

            if (accdt is AccountDetails acc)
            {
                if (viewModel != null)
                {
                    // An empty currency falls back to CurrencyZMW, a null one gives null, and any
                    // other is trimmed, so " USD " becomes "USD".
                    viewModel.AccountCCY = acc.currency?.Equals(string.Empty) == true ? Enumeration.CurrencyZMW : acc.currency?.Trim();
                }
            }

            if (viewModel != null)
            {
                viewModel.LOB = accdt?.ToString();

            }
        }

    }
    #endregion
    #region CreditAccCCY Change
    private void CreditAccCCYChanged(object? sender, TextChangedEventArgs e)
    {
        try
        {
            // Takes the first code whose upper-cased description contains the upper-cased text, so
            // "usd" matches a description holding "USD"; empty text matches the first entry.
            var ccy = AppAccessRights.Self.CurrencyCodes.Where(k => k.Description.ToUpper().Trim().Contains(e.NewTextValue.ToUpper().Trim())).FirstOrDefault();
            viewModel.ToCurrencyCode = ccy is not null ? Convert.ToString(ccy.Description)! : string.Empty;
            // The balance check result is stored only when no mandatory error shows,
            // ToCurrencyCode is empty, an amount is typed and the account id is 8 to 24 characters
            // long; otherwise ToAccountCCY is cleared.
            viewModel.ToAccountCCY = viewModel?.MndDisplayErrMsgVisible?.Value == false && viewModel.ToCurrencyCode?.Trim().Equals(string.Empty) == true && viewModel.tobetransfered?.Trim().Equals(string.Empty) == false && !string.IsNullOrEmpty(viewModel?.ToAccountId.Value) && !string.IsNullOrWhiteSpace(viewModel?.ToAccountId.Value) &&
                                    viewModel.ToAccountId?.Value?.Length >= 8 && viewModel.ToAccountId?.Value?.Length <= 24 ? viewModel.WellformBalanceCheckAsync() : viewModel.ToAccountCCY = String.Empty;

            // With an amount but no to-account id, the looked-up code is dropped.
            if (String.IsNullOrEmpty(viewModel.ToAccountId.Value) && !String.IsNullOrEmpty(viewModel.tobetransfered))
            {
                viewModel.ToCurrencyCode = null;
            }
            // When the credit currency contains the debit currency, the check runs again if the
            // code is not empty; for frequency "SI" it runs a third time once both codes equal
            // AccountCCY.
            if (viewModel.ToCurrencyCode?.Trim().Contains(viewModel.AccountCCY) == true)
            {
                viewModel.ToAccountCCY = viewModel?.MndDisplayErrMsgVisible.Value == false && viewModel.ToCurrencyCode?.Trim().Equals(string.Empty) == false ? viewModel.WellformBalanceCheckAsync() : string.Empty;

                if (viewModel?.SelectedTransferFrequency?.Key == "SI" && viewModel.ToAccountCCY?.Equals(viewModel?.AccountCCY) == true && viewModel?.ToCurrencyCode?.Equals(viewModel?.AccountCCY) == true && viewModel?.MndDisplayErrMsgVisible.Value == false)
                {
                    viewModel.ToAccountCCY = viewModel?.MndDisplayErrMsgVisible.Value == false && viewModel.ToCurrencyCode?.Trim().Equals(string.Empty) == false ? viewModel.WellformBalanceCheckAsync() : string.Empty;

                }
            }
        }
        catch (Exception)
        { }
    }
    #endregion
    #region ToAccountIdtextChange
    private void ToAccountIdCompleted(object? sender, EventArgs e)
    {
        // Both the to-account id and the payment purpose are checked each time account entry
        // completes.
        viewModel.validatePropertyCheck(viewModel.ToAccountId?.Value, nameof(viewModel.ToAccountId));
        viewModel.validatePropertyCheck(viewModel.PaymentPurpose?.Value, nameof(viewModel.PaymentPurpose));
        // A to-account equal to the trimmed debit account triggers MutualAccountIdCompared and
        // clears ToAccountCCY.
        if (viewModel.ToAccountId?.Value == viewModel.AccountId?.Trim() && viewModel.ToAccountId?.Value.Length == viewModel.AccountId?.Trim().Length)
        {
            viewModel?.MutualAccountIdCompared();
            viewModel.ToAccountCCY = String.Empty;
        }
        if (string.IsNullOrEmpty(viewModel.Typed?.Trim()))
        {
            viewModel.ToAccountCCY = String.Empty;
        }
    }
    private void OnToAccountIdValidation(object? sender, CommunityToolkit.Maui.Core.ValidationEventArgs e)
    {
        viewModel?.ToAccountidValidation(e.IsValid);
    }
    #endregion
    #region TobeTransfer
    private void TransferFromAmountValidation(object? sender, CommunityToolkit.Maui.Core.ValidationEventArgs e)
    {
        // The equivalent amount is recalculated after every validation result, valid or not.
        viewModel?.ToTransferFromAmountvalidation(e.IsValid);
        viewModel?.EquiAmtCalculation();
    }
    private void TransferAmountEntry_Completed(object? sender, EventArgs e)
    {
        viewModel?.validatePropertyCheck(viewModel.tobetransfered, nameof(viewModel.tobetransfered));
        // Joins amount and credit currency with a space, so "100" and "USD" give "100 USD"; a null
        // code leaves "100 ".
        viewModel.EquiAmount = viewModel.tobetransfered + " " + viewModel.ToCurrencyCode;
      
    }
    #endregion
    #region Cross CCY
    private void OnEnableCrossCCYDebitChanged(object? sender, CheckedChangedEventArgs e)
    {
        viewModel.IsDebitAdviseChecked = e.Value;
    }
    private void OnSwitchBeneficiaryCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        viewModel.SwitchBeneficiaryChecked = e.Value;
    }
    #endregion
    #region PaymentCCY
    private void CurrencyOfPayment_Changed(object? sender, EventArgs e)
    {
         // Uses the same contains match as CreditAccCCYChanged but reads CCYofPayment.Text and has
         // no try, and an unmatched text gives an empty TransferCCY.
         var ccy = AppAccessRights.Self.CurrencyCodes.Where(k => k.Description.ToUpper().Trim().Contains(CCYofPayment.Text.ToUpper().Trim())).FirstOrDefault();
         viewModel!.TransferCCY = ccy is not null ? Convert.ToString(ccy.Description)! : string.Empty;
    }
    #endregion
    #region Next Click
    private void OnNextButtonClicked(object sender, EventArgs ex)
    {
        // Index 0 validates only ToAccountId; any other index validates every field in
        // PaymentDetails.
        switch (CredtAcc.SelectedIndex)
        {
            case 0:
                viewModel.ToAccountId.Validate();
                break;
            default:
                PaymentDetails.ValidateAll();
                break;
        }
    }
    #endregion

}
