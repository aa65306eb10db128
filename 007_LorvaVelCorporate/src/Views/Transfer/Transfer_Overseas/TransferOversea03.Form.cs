namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

/// <summary>
/// What TransferOversea03 (its XAML, the document tile, with the .Constructor piece's constructor) calls and
/// no piece holds: the tile's two handlers, in no file of the tree, and the query nothing sends (the
/// page is only registered). Its .xaml.cs is another app's page and stays out.
/// </summary>
public partial class TransferOversea03
{
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }

    private void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
    {
    }

    private void redBtn_Tapped(object sender, EventArgs e)
    {
    }
}
