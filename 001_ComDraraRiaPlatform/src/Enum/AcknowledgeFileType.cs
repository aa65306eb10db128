/*
 * Acknowledgement file formats, Excel (1) and Csv (2); no member is 0, the default enum value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AcknowledgeFileType
    {
        Excel = 1,
        Csv = 2
       
    }
}
