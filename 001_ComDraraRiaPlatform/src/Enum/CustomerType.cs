/*
 * Customer kinds; Admin is 0 and so the default value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerType
    {
        Admin = 0,
        PF = 1,
        PJ = 2,
        AWA = 3,
        AWC = 4
    }
}
