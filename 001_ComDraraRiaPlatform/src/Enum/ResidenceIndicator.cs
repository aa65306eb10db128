namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Residence Indicator enum
    /// </summary>
    public enum ResidenceIndicator
    {
        R = 0,

        N = 1
    }
}
