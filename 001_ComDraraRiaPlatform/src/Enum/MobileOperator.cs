/*
 * Mobile operators with explicit values; Unknown is 0, so an unset field reads as Unknown. The
 * regions only group lines.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Mobile Operator Type
    /// </summary>
    public enum MobileOperator
    {
        #region Unknown
        Unknown = 0,
        #endregion

        #region Moldcell
        Moldcell = 1,
        #endregion

        #region Orange
        Orange = 2,
        #endregion

        #region Unite
        Unite = 3
        #endregion
    }
}
