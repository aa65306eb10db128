namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    /// <summary>
    /// The view model the container registers for the standing order to an account of this bank
    /// (StandingOrder_CABTransfer, whose page in the tree is another app's code and out of the
    /// build); no line of the tree calls a member of it.
    /// </summary>
    public class VMStandingOrder_CABTransfer : ViewModelBase
    {
    }
}
