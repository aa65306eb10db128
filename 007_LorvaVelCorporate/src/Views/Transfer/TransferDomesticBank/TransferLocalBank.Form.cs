namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

/// <summary>
/// The handlers TransferLocalBank.xaml's document template wires. Their only copies are in
/// TransferLocalBank.4.xaml.cs (another app's code, out of the build), where both are empty.
/// </summary>
public partial class TransferLocalBank
{
    public void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
    {
    }

    public void DeleteUploadedDocument_Tapped(object sender, EventArgs e)
    {
    }
}
