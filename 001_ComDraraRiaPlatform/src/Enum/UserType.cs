using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// User type
    /// </summary>
    public enum UserType
    {
        NormalUser = 0,
        CorporateAdministrator = 1
    }
}
