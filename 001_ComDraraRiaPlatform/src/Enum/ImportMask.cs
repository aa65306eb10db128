/*
 * Import masks 0 to 9; csv is 3 here, but ImportFormats' CSV is 0.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ImportMask
    {
        eBic = 0,

        iDoc,

        dbo,

        csv,

        dbf,

        tsv,

        xls,

        xlsx,

        txt,

        xml
    }
}
