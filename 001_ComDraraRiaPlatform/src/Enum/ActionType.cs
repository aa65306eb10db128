/*
 * Action kinds; Authorise is implicitly 0 and Deauthorise 1, by declaration order.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ActionType
    {
        Authorise,
        Deauthorise
    }
}
