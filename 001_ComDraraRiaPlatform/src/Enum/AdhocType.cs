/*
 * Ad hoc instruction kinds, Saved (0), Template (1) and Recurring (2).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AdhocType
    {
        Saved = 0,
        Template = 1,
        Recurring = 2
    }
}
