namespace LorvaVel.Shared.CustomEventArgs
{
    /// <summary>The linked corporate users (contracts) the swap-contract pop-up offers.</summary>
    public class SwapContractEventArgs : EventArgs
    {
        public IList<BFDictionary<string, string>> CorporateUserList { get; set; }
    }
}
