/*
 * Sets the screen's header to the new-account resource label and holds nothing else.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;


namespace LorvaVel.Corporate.ViewModel.FixedDeposit;

public class DepositListViewModel : ViewModelBase
{
    public DepositListViewModel()
    {
        HeaderText = BankFlexResx.label_new_account;
    }
}
