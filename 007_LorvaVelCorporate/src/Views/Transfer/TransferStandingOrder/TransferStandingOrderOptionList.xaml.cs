namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

/// <summary>Absent from the tree and opened by nothing (route TransferStandingOrderOptionList); it shows VMTransferStandingOrderOption's header.</summary>
public partial class TransferStandingOrderOptionList : ContentPage
{
    public TransferStandingOrderOptionList()
    {
        InitializeComponent();
    }
}
