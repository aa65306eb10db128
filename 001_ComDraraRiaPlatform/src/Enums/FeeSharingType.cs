/*
 * Three fee sharing codes with implicit values 0, 1 and 2.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum FeeSharingType
    {
        OUR,
        SHA,
        BEN
    }
}
