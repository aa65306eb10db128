/*
 * Validation rules for biller fields; NONE is 0, the default, then four formats.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BillerFieldValidationType
    {
        NONE = 0,
        NUMERIC=1,
        DECIMALWITHAMOUNT=2,
        NUMERICWITHPREFIX=3,
        ALPHANUMERIC=4
    }
}
