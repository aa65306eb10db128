/*
 * Tamper validation key kinds 0 to 3: UI, Config, Table, lookup table.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum TamperValidationKeyType
    {
        UI = 0,

        Config = 1,

        Table = 2,

        AuthenticTableLookUp = 3
    }
}
