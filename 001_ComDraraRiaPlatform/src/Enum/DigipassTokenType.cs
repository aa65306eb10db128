/*
 * Token kinds; None is 0, the default, then Soft and Hard.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DigipassTokenType
    {
        None = 0,
        Soft = 1,
        Hard = 2
    }

}
