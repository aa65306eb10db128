namespace Com.DraraRia.Platform.Enums
{

    /// <summary>
    /// Core is 2 and DraraRia is 3, and 0 matches no member.
    /// </summary>
    public enum MerchantType
    {
        Factura = 1,
        Core,
        DraraRia,
    }
}
