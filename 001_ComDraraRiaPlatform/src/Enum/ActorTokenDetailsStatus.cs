/*
 * Token detail states for an actor; NotApplicable is 0, the default value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ActorTokenDetailsStatus
    {
        NotApplicable = 0,
        Assigned = 1,
        Activated = 2,
        Deactivated = 3
    }
}
