/*
 * Drawee choices, issuing_bank (1) and confirming_bank (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DraweeOption
    {
        issuing_bank = 1,
        confirming_bank = 2
    }

}
