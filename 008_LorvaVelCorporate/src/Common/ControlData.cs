namespace LorvaVel.Corporate.Common
{
    /// <summary>The channel an instruction's supporting documents are filed under (their 1910), as DomesticPaymentBulkView reads it.</summary>
    public static class ControlData
    {
        public static string Channel { get; set; } = string.Empty;
    }
}
