/*
 * Download formats in the Enums namespace: Excel is 0 and the default, then PDF, Word.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum DownloadFormat
    {
        Excel,

        PDF,

        Word
    }
}
