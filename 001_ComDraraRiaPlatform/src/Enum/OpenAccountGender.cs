/*
 * Account-opening gender options: Male is 0 and Female is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum OpenAccountGender
    {
        Male = 0,
        Female = 1
    }
}
