/*
 * Person kinds: Personal is 1 and Corporate is 2; zero is unnamed.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PersonType
    {
        Personal = 1,

        Corporate = 2
    }
}
