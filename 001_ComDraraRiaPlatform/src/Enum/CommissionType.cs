/*
 * Commission codes OUR (0, the default), SHA (1) and BEN (2).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CommissionType
    {
        OUR = 0,
        SHA = 1,
        BEN = 2
    }
}
