/*
 * Customer document kinds, ID (0, the default) and Passport (1).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerDocumentType
    {
        ID = 0,
        Passport = 1
    }
}
