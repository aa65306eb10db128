namespace LorvaVel.Corporate.Models
{
    /// <summary>One alert check box of a transfer form (register the beneficiary's alert, large-transaction alert).</summary>
    public class VMCheckBoxModel
    {
    }
}
