/*
 * Shortcut kinds with one member, Account (1); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DetailShortcutType
    {
        Account = 1
    }
}
