/*
 * Results of an application-creation step, with 0 for the case where none was required.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ApplicationProcessStatus
    {
        ApplicationCreationNotRequired = 0,
        ApplicationCreationDone = 1,
        SomeError = 2,
        ApplicationAlreadyExists = 3
    }
}
