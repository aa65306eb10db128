/*
 * Holds a named string key whose value is the same text as its field name.
 */
namespace Com.DraraRia.Common.Utils
{
    public abstract partial class AttributeNameKeys
    {
        public static string SELL_RATE_DISPLAY_DASHBOARD = "SELL_RATE_DISPLAY_DASHBOARD";
    }
}
