namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    /// <summary>
    /// The clearing modes offered for a local-bank transfer, held by TransferLocalBankViewModel.
    /// No member of it is read yet: the modes themselves travel in ModeOfTransferItemsSource.
    /// </summary>
    public class ClearingModeList
    {
    }
}
