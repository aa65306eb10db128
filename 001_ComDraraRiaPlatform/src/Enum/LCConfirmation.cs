/*
 * LC confirmation choices: Confirm 0, MayAdd 1, Without 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LCConfirmation
    {
        Confirm,

        MayAdd,

        Without
    }
}
