/*
 * Statement frequencies; Unknown is 0, the default, and Daily is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerStatementFrequency
    {
        Unknown = 0,
        Daily = 1
    }

}
