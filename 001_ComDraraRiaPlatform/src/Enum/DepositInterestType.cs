/*
 * Interest kinds, Floating (1) and Fixed (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DepositInterestType
    {
        Floating = 1,
        Fixed = 2
    }

}
