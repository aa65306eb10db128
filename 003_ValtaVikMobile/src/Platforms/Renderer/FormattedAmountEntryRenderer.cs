using Android.Text;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;
using LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;
using LorvaVel.Corporate.Common;

namespace ValtaVik.Mobile.Platforms.Renderer
{
    /// <summary>
    /// Amount entry that shows plain digits while focused and the device-locale form after focus is
    /// lost, then tells the open page that the amount changed.
    /// </summary>
    public class FormattedAmountEntryRenderer: CustomEntryRenderer
    {
        /// <summary>
        /// Ensures the focus and unfocus conversions run only once each per edit cycle, even if
        /// focus events repeat.
        /// </summary>
        private bool IsEditCompleted;

        protected override void ConnectHandler(object view)
        {
            var platformView = (AndroidX.AppCompat.Widget.AppCompatEditText)view;
            platformView.FocusChange += OnFocusedChange;
            platformView.TextChanged += OnTextChange;
        }
        protected override void DisconnectHandler(object view)
        {
            var platformView = (AndroidX.AppCompat.Widget.AppCompatEditText)view;
            platformView.FocusChange -= OnFocusedChange;
            platformView.TextChanged -= OnTextChange;
        }

        private void OnTextChange(object sender, EventArgs e)
        {
            var nativeEditText = sender as AndroidX.AppCompat.Widget.AppCompatEditText;

            var element = VirtualView as CustomEntry;

            if (nativeEditText != null)
            {
                // The cast throws if the virtual view is not a FormattedAmountEntry.
                var nativeEntry = (FormattedAmountEntry)element;
                nativeEntry.IsTapUntap = false;
                // Copies every keystroke to the virtual entry; IsTapUntap false marks the change
                // as typing rather than a focus change.
                nativeEntry.Text = nativeEditText.Text;
            }
        }

        /// <summary>
        /// A single FocusChange event covers both gaining and losing focus, so IsFocused decides
        /// which path runs.
        /// </summary>
        private void OnFocusedChange(object sender, EventArgs e)
        {
            var nativeEditText = sender as AndroidX.AppCompat.Widget.AppCompatEditText;

            if (nativeEditText?.IsFocused == true)
            {
                OnFocused(sender, e);
            }
            else if (nativeEditText?.IsFocused == false)
            {
                OnUnfocused(sender, e);
            }
        }

        private void OnFocused(object sender, EventArgs e)
        {
            var nativeEditText = sender as AndroidX.AppCompat.Widget.AppCompatEditText;

            var element = VirtualView as CustomEntry;

            if (nativeEditText != null)
            {
                var nativeEntry = (FormattedAmountEntry)element;
                nativeEntry.IsTapUntap = true;
                Element parent = nativeEntry.Parent.Parent.Parent.Parent;
                var amount = nativeEditText.Text;
                // The device culture is refreshed before the separators are read, so a locale
                // change made while the app runs is picked up.
                AppUtility.CurrentCultureFromDeviceLocale();
                if (!IsEditCompleted)
                {
                    IsEditCompleted = true;
                    nativeEntry.IsControlIsInFocus = true;
                    nativeEntry.IsFloatLabelOnFocused = true;

                    string et_amountText = amount;
                    if (!string.IsNullOrWhiteSpace(nativeEntry.Text))
                    {
                        // Text changes are muted while the text is rewritten and the previous
                        // setting is restored afterwards, so the reformat does not start amount
                        // handling.
                        bool isReact_value = nativeEntry.ShouldReactToTextChanges;
                        string text_value = et_amountText;
                        switch (AppUtility.DeviceDecimalSeparator)
                        {
                            case ",":
                                nativeEntry.ShouldReactToTextChanges = false;
                                // With a ',' decimal separator, "1.234,56" becomes "1234,56". ':'
                                // holds the commas in place while the dots are swapped, and the
                                // group marks are then removed.
                                amount = text_value.Replace(",", ":").Replace(".", ",").Replace(":", string.Empty);
                                break;
                            case ".":
                                nativeEntry.ShouldReactToTextChanges = false;
                                // With a '.' decimal separator, "1,234.56" becomes "1234.56".
                                amount = text_value.Replace(",", string.Empty);
                                break;
                        }
                        // If the separator is neither ',' nor '.', the text is written back
                        // unchanged.
                        nativeEntry.Text = amount;
                        nativeEntry.ShouldReactToTextChanges = isReact_value;
                    }
                }
            }


        }

        private void OnUnfocused(object sender, EventArgs e)
        {
            var nativeEditText = sender as AndroidX.AppCompat.Widget.AppCompatEditText;

            var element = VirtualView as CustomEntry;

            if (nativeEditText != null)
            {
                var nativeEntry = (FormattedAmountEntry)element;
                nativeEntry.IsTapUntap = true;
                Element parent = nativeEntry.Parent.Parent.Parent.Parent;
                var amount = nativeEditText.Text;
                AppUtility.CurrentCultureFromDeviceLocale();
                if (IsEditCompleted)
                {
                    IsEditCompleted = false;
                    nativeEntry.IsControlIsInFocus = false;
                    nativeEntry.IsFloatLabelOnFocused = false;
                    nativeEntry.IsFieldLabelVisible = !string.IsNullOrEmpty(nativeEntry.Text);
                    amount = nativeEditText.Text;
                    // Pads the decimals to the required count before the text is converted back.
                    amount = AddZeroPaddings(amount);
                    string value_amount = amount;
                    bool isReact_value = nativeEntry.ShouldReactToTextChanges;
                    if (nativeEntry.Text.Contains(AppUtility.DeviceDecimalSeparator))
                    {
                        // When the decimal and group separators are both ',', the group form
                        // cannot be told apart, so every ',' becomes '.'.
                        if (AppUtility.DeviceDecimalSeparator.Equals(AppUtility.DeviceGroupSeparator) && ",".Equals(AppUtility.DeviceGroupSeparator))
                        {
                            value_amount = amount.Replace(",", ".");
                        }
                        else
                        {
                            switch (AppUtility.DeviceGroupSeparator)
                            {
                                case ",":
                                    nativeEntry.ShouldReactToTextChanges = false;
                                    // For example, "1,234.5" becomes "1234.5".
                                    value_amount = amount.Replace(",", string.Empty);
                                    break;
                                case ".":
                                    nativeEntry.ShouldReactToTextChanges = false;
                                    // '.' groups with ',' decimals: "1.234,50" becomes "1234.50".
                                    // ':' is a placeholder so the two swaps do not collide.
                                    value_amount = amount.Replace(".", ":").Replace(",", ".").Replace(":", string.Empty);
                                    break;
                                case " ":
                                    nativeEntry.ShouldReactToTextChanges = false;
                                    // Space groups with ',' decimals: "1 234,50" becomes
                                    // "1234.50".
                                    value_amount = amount.Replace(" ", ":").Replace(",", ".").Replace(":", string.Empty);
                                    break;
                            }
                        }
                    }
                    // Text without the decimal separator is padded but not converted.
                    nativeEntry.Text = value_amount;
                    nativeEntry.ShouldReactToTextChanges = isReact_value;
                    // Page recalculation runs only after the final text has been written to the
                    // entry.
                    InvokeEvents();
                }
            }
        }

        /// <summary>
        /// Prefixes "0" when the text starts with the separator and fills the decimals with zeros;
        /// with 2 places required, ".5" becomes "0.50".
        /// </summary>
        private string AddZeroPaddings(string amount)
        {
            if (amount.Contains(AppUtility.DeviceDecimalSeparator))
            {
                int Indx = amount.IndexOf(AppUtility.DeviceDecimalSeparator);
                // This branch can never be taken: the text contains the separator, so its length
                // is never 0.
                if (Indx == 0 && amount.Length == 0)
                {
                    amount = string.Empty;
                }
                else if (Indx == 0 && amount.Length > 0)
                {
                    amount = "0" + amount;
                }
                var DecimalIndex = amount.LastIndexOf(AppUtility.DeviceDecimalSeparator);
                // getLength counts the separator plus the digits after it; with "12.5" and 2
                // places, 2+1-2 = 1 zero is appended.
                var getLength = amount.Length - DecimalIndex;

                for (var i = 0; i < Convert.ToInt16(AppUtility.DecimalPlacesRequired) + 1 - getLength; i++)
                {
                    amount += "0";
                }
            }
            return amount;
        }

        /// <summary>
        /// Starts the amount follow-up on whichever Shell page is showing; pages that are not
        /// listed are ignored.
        /// </summary>
        private void InvokeEvents()
        {
            var mainPage = Microsoft.Maui.Controls.Application.Current.MainPage;
            if (mainPage is Shell)
            {
                Shell shell = mainPage as Shell;
                var treeModel = shell.CurrentPage.BindingContext as ViewModelBase;
                if (treeModel != null)
                {
                    // When the button is disabled, its colour is reset to the "whiteThree"
                    // resource.
                    if (treeModel.IsButtonEnable == false)
                    {
                        treeModel.ButtonColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
                    }
                }
                // These first two checks are independent ifs, so they are evaluated together with
                // the else-if chain that follows.
                if (shell.CurrentPage is TransferOversea01)
                {
                    var TransferOversea01Page = shell.CurrentPage as TransferOversea01;
                    TransferOversea01Page?.GetCommissionAndEquivalentAmount();
                }
                if (shell.CurrentPage is TransferOverseas)
                {
                    var TransferOversea02 = shell.CurrentPage as TransferOverseas;
                    TransferOversea02?.GetCommissionAndEquivalentAmount();
                }
                if (shell.CurrentPage is InternationalTransfer)
                {
                    var InternationalTransferPage = shell.CurrentPage as InternationalTransfer;
                    InternationalTransferPage?.GetCommissionAndEquivalentAmount();
                }
                else if (shell.CurrentPage is TransferLocalBank)
                {
                    var TransferLocalBank_obj = shell.CurrentPage as TransferLocalBank;
                    if (TransferLocalBank_obj != null)
                    {
                        // The text-changed handler runs first so the page sees the new amount,
                        // then the loader is shown before the fee request.
                        TransferLocalBank_obj.Amount_textChanged(null, null);
                        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                        TransferLocalBank_obj.GetCommissionAndEquivalentAmount();
                    }
                }                   
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo)
                {
                    var billPayMerchantInfo = shell.CurrentPage as LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo;
                    billPayMerchantInfo?.ExecuteFollowUpAfterAmountChange();
                }
                else if(shell.CurrentPage is LorvaVel.Corporate.Views.FixedDeposit.FDNewForm01)
                {
                    var FDNewForm01_Obj =  shell.CurrentPage as LorvaVel.Corporate.Views.FixedDeposit.FDNewForm01;
                    FDNewForm01_Obj?.AmountUnfocused();
                }                    
                else if (shell.CurrentPage is TransferBetweenYourAccount)
                {
                    var TransferBetweenYourAccount_obj = shell.CurrentPage as TransferBetweenYourAccount;
                    TransferBetweenYourAccount_obj?.GetCommissionAndEquivalentAmount();
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.FixedDepositSavings.FDSavingsNew)
                {
                    var FDSavingsNew_Obj = shell.CurrentPage as LorvaVel.Corporate.Views.FixedDepositSavings.FDSavingsNew;
                    FDSavingsNew_Obj?.AmountUnfocused();
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.DepositAccount.OpenDeposit)
                {
                    var DepositAccountOpenDeposit_Obj = shell.CurrentPage as LorvaVel.Corporate.Views.DepositAccount.OpenDeposit;
                    DepositAccountOpenDeposit_Obj?.AmountUnfocused();
                }
                else if(shell.CurrentPage is LorvaVel.Corporate.Views.Loan.LoanForm02)
                {
                    var LoanForm02_Obj =  shell.CurrentPage as LorvaVel.Corporate.Views.Loan.LoanForm02;
                    LoanForm02_Obj?.AmountUnfocused();
                }
                else if (shell.CurrentPage is TransferDomesticBank)
                {
                    var TransferDomesticBank_obj = shell.CurrentPage as TransferDomesticBank;
                    if (TransferDomesticBank_obj != null )
                    {
                        TransferDomesticBank_obj.Amount_textChanged(null, null);
                        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                        TransferDomesticBank_obj.GetCommissionAndEquivalentAmount();
                    }
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnion)
                {
                    var ReceiveMoneyWesternUnion_obj = shell.CurrentPage as LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnion;
                    if (ReceiveMoneyWesternUnion_obj != null)
                    {
                        ReceiveMoneyWesternUnion_obj.Amount_textChanged(null, null);
                        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                        ReceiveMoneyWesternUnion_obj.GetCommissionAndEquivalentAmount();
                    }
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer.PhillipinesTransfer)
                {
                    var Phillipines_obj = shell.CurrentPage as LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer.PhillipinesTransfer;
                    if (Phillipines_obj != null)
                    {
                        Phillipines_obj.Amount_textChanged(null, null);
                        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                        Phillipines_obj.GetCommissionAndEquivalentAmount();
                    }
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.Transfer.TransferStandingOrder.StandingOrder)
                {
                    var StandingOrderPage = shell.CurrentPage as LorvaVel.Corporate.Views.Transfer.TransferStandingOrder.StandingOrder;
                    StandingOrderPage?.Amount_textChanged(null, null);
                    StandingOrderPage?.GetCommissionAndEquivalentAmount();
                }
                #if STANDINGORDER_CABTRANSFER_OTHER_APP // the page is another app's code, out of the build (README)
                else if (shell.CurrentPage is LorvaVel.Corporate.Transfer.TransferStandingOrder.StandingOrder_CABTransfer)
                {
                    var StandingOrderAccPage = shell.CurrentPage as LorvaVel.Corporate.Transfer.TransferStandingOrder.StandingOrder_CABTransfer;
                    StandingOrderAccPage?.OnTextChange(null, null);
                    StandingOrderAccPage?.GetTransferFeeAmount();
                }
                #endif
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Payment)
                {
                    var PaymentPage = shell.CurrentPage as LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Payment;
                    PaymentPage?.TxtAmount_textChanged(null, null);
                    PaymentPage?.GetTransferFeeAmount();
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.QueueRequest.BranchQueueRequest)
                {
                    var BranchQueueRequestPage = shell.CurrentPage as LorvaVel.Corporate.QueueRequest.BranchQueueRequest;
                    BranchQueueRequestPage?.GetCommissionAndEquivalentAmount();
                }
                else if (shell.CurrentPage is LorvaVel.Corporate.Views.Transfer.BakongTransfer.BakongTransfer)
                {
                    var BakongTransfer = shell.CurrentPage as LorvaVel.Corporate.Views.Transfer.BakongTransfer.BakongTransfer;
                    BakongTransfer?.GetCommissionAndEquivalentAmount();
                }
            }
            // The selection is cleared even when the main page is not a Shell.
            Utility.SelectedFormattedAmountEntry = null;
        }
    }
}
