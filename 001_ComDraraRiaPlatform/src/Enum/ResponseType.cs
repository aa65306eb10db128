/*
 * Response handling kinds with explicit values 0 to 13; 7 is skipped, so casting 7 gives an
 * unnamed value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ResponseType
    {
        #region HTML Mimes
        /// <summary>
        /// The regions are editor folding labels only; they don't change any value.
        /// </summary>
        Default=0,
        #endregion

        #region Text Mimes

        Enquiry = 1,

        Pair = 2,

        ConnectorAndResponseNotRequired = 3,

        ConnectorNotRequired = 4,

        FixedLength = 5,

        ResponseNotRequired = 6,

        AccountStatement = 8,

        BulkPayment = 9,

        FileContentRequiredAsString = 10,

        SSA = 11,

        NoParam = 12,

        MT940AccountStatement = 13

        #endregion
    }
}
