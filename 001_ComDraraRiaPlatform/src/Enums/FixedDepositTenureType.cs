/*
 * Two tenure kinds: LONG is 0 and so the default, SHORT is 1.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum FixedDepositTenureType
    {
        LONG,
        SHORT
    }
}
