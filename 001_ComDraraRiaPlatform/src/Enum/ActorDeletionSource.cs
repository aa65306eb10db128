/*
 * Sources of an actor's deletion, numbered 0 to 2; MAC is the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ActorDeletionSource
    {
        MAC=0,
        LoadProfile=1,
        CorporateAdministrator=2
    }
}
