/*
 * Bank guarantee type codes BGBG (0, the default) and BGIB (1).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BGTypeCode
    {
        BGBG = 0,
        BGIB = 1
    }
}
