namespace LorvaVel.Shared
{
    /// <summary>
    /// One bank branch of the branch lists the domestic and international transfer screens keep.
    /// </summary>
    public class BankBranchDataModel
    {
    }
}
