/*
 * Sets only the header title for the new standing order option screen and its navigation bar
 * color.
 */
namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    using Shared.Resources;
    public class VMTransferStandingOrderOption : ViewModelBase
    {
        public VMTransferStandingOrderOption()
        {
          HeaderText = DraraRiaResx.label_new_STO;
            NavigationBackgroundColor = "#0a3b7d";
        }
    }
}
