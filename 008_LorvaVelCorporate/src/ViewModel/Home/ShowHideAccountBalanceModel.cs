namespace LorvaVel.Corporate.ViewModel.Home
{
    /// <summary>
    /// One row of the home screen's masked / unmasked balance lists (HomeViewModel.MaskedBalanceList
    /// and UnmaskedBalanceList). Nothing reads a member of it yet.
    /// </summary>
    public class ShowHideAccountBalanceModel
    {
    }
}
