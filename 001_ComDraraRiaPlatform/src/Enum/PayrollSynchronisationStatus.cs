/*
 * Payroll sync progress: NotStarted 1, InProcess 2, Completed 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PayrollSynchronisationStatus
    {
        NotStarted = 1,

        InProcess = 2,

        Completed = 3
    }
}
