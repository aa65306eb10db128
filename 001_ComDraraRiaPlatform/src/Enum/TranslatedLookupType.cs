/*
 * Lookup kinds with translated entries; Unknown is 0 and the default, and the rest are numbered
 * implicitly 1 to 8.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Translated lookup types
    /// </summary>
    public enum TranslatedLookupType
    {
        Unknown=0,

        IndustryType,

        CollateralType,

        StopChequeRequest,

        InstructionRevertbackReason,

        InstructionDeclineReason,

        SourceOfIncome,

        TypeOfFacility,

        RequestNewChequeBook
    }
}
