/*
 * Member names are lowercase, so ToString gives txt, xls or pdf directly.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum ExportFormats
    {
        txt, xls, pdf
    }
}
