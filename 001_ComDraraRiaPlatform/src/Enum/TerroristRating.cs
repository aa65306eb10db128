/*
 * Ratings 0 to 5 rising by name; Low is 0 and the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum TerroristRating
    {
        Low = 0,

        Medium = 1,

        High = 2,

        VeryHigh = 3,

        VeryVeryHigh = 4,

        VeryVeryVeryHigh = 5
    }
}
