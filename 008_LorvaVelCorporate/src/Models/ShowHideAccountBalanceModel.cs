namespace LorvaVel.Corporate.Models
{
    /// <summary>
    /// One row of the home page's account balance summary, shown masked or unmasked
    /// (HomeViewModel.MaskedBalanceList / UnmaskedBalanceList). Nothing reads a member of it yet.
    /// </summary>
    public class ShowHideAccountBalanceModel
    {
    }
}
