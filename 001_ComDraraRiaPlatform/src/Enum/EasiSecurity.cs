using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum EasiSecurity
    {
        /// <summary>
        /// Files to core will be marked as NS
        /// </summary>
        NoSecurity = 1,

        /// <summary>
        /// Files to Core will be marked as XE and XD respectivly
        /// </summary>
        FileEncDecSecurity = 2,

        /// <summary>
        /// Files to Core will be marked as SD
        /// </summary>
        FileSigningSecurity = 3,

        /// <summary>
        /// Files to Core will be marked as SE and SD respectivly
        /// </summary>
        FileEncSigningSecurity = 4,

        /// <summary>
        /// Files to Core will be marked as SEXD
        /// </summary>
        FileEncSigningSecurityInSingleStep = 5
    }
}
