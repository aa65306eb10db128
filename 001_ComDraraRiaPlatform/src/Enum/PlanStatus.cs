/*
 * Plan states: Active 1, NotActive 2, Deleted 3; zero is unnamed.
 */
using System;


namespace Com.DraraRia.Platform.Enum
{
    public enum PlanStatus
    {
        Active = 1,
        NotActive = 2,
        Deleted = 3,
    }
}
