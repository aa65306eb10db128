/*
 * Identity document kinds numbered implicitly 0 to 2, Passport first.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum IdentityDocumentType
    {
        Passport,

        Pan_Card,

        Other
    }
}
