/*
 * Five error-code prefix names with implicit values, FC as 0 through Direct as 4. Inserting or
 * reordering a member renumbers every member after it; the regions only group lines.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Error Code Prefixes
    /// </summary>
    public enum ErrorCodePrefixes
    {
        #region Operational FC
        FC,
        #endregion

        #region Operational FCWS
        FCWS,
        #endregion

        #region FC_Cards
        Cards,
        #endregion

        #region PayGo
        PayGo,
        #endregion
        #region Operational Direct
        Direct
        #endregion 
    }
}
