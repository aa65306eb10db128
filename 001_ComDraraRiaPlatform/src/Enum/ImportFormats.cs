/*
 * Import file formats, CSV as 0 up to XML as 7, implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ImportFormats
    {
        CSV = 0,

        DBF,

        DBO,

        TSV,

        XLS,

        XLSX,

        TXT,

        XML
    }
}
