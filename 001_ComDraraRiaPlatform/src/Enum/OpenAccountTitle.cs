/*
 * Salutation titles 0 to 10; Mr is 0 and the default, and Other is last.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum OpenAccountTitle
    {
        Mr = 0,
        Mrs = 1,
        Miss = 2,
        Ms = 3,
        Dr = 4,
        Rev = 5,
        Prof = 6,
        Capt = 7,
        Lady = 8,
        Sir = 9,
        Other = 10
    }
}
