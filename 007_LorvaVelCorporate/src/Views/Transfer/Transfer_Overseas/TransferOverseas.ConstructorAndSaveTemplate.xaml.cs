using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

public partial class TransferOverseas : ContentPage, IQueryAttributable
    {
        public TransferOverseas()
        {
            InitializeComponent();
        }

#if TRANSFEROVERSEAS_OTHER_APP // another app's alert API (ShowBankflexAlert with isCancelable, isIdcard, templateId, action); no element wires the handler
  /// <summary>
  /// Declared async void because event handlers must match the void-returning delegate, so an
  /// exception from the awaited alert is not observed by the caller.
  /// </summary>
  private async void SaveTemplate_Clicked(object sender, EventArgs e)
  {
                // The view model's RetreiveTemplate is passed as the alert action rather than
                // called here, so it runs only after the user confirms.
                await BankflexUtilityImpl.ShowBankflexAlert(GetResouceValueForChannel("bankflex"), BankFlexResx.template_Created_information, BankFlexResx.btnYes, isCancelable: true, isIdcard: true, templateId: "TEMPLATE_CREATE", action: vm.RetreiveTemplate);
  }
#endif
}
