using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.Transfer.BakongTransfer;

/// <summary>What BakongTransfer.xaml.cs calls and the tree lacked.</summary>
public partial class BakongTransfer
{
    /// <summary>The page has no form fields of its own in the tree: once the query is kept, the loader the transfer menu showed goes.</summary>
    private void InitializeUIElement()
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
}
