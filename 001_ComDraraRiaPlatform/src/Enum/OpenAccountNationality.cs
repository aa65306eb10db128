/*
 * Nationalities 0 to 6 in alphabetical order, with Other last at 7.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum OpenAccountNationality
    {
        Austrian = 0,
        British = 1,
        French = 2,
        German = 3,
        Indian = 4,
        Moldovan = 5,
        Swedish = 6,
        Other = 7
    }
}
