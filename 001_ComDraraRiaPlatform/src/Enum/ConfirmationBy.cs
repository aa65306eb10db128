/*
 * Confirmation channels BYSWIFT (0, the default) and BYLETTER (1).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ConfirmationBy
    {
        BYSWIFT = 0,
        BYLETTER = 1
    }

}
