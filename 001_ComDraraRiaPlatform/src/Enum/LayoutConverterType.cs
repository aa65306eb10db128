/*
 * Layout converter kinds with explicit values, from Default at 0 to RenriNex_XERO at 42.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LayoutConverterType
    {
        Default = 0,

        OFS = 1,

        Transmaster = 2,

        Payroll = 3,

        DBFFile = 4,

        /// <summary>
        /// The values skip 5, 15, 19 to 21 and 26 to 39, so casting any of those numbers gives an
        /// unnamed value.
        /// </summary>
        QSystem = 6,

        Moldcell = 7,

        Orange = 8,

        Xml = 9,

        DBO = 10,

        Unite = 11,

        BFCore = 12,

        Econiq = 13,

        Obreza_QSGCards = 14,

        LFSISO8583 = 16,

        SWIFT = 17,

        SwiftExport = 18,

        Excel = 22,

        TabSeperatedFile = 23,

        CharacterSeperatedFile = 24,

        Bank_ISO20022_Xml = 25,

        DALNEVAN_Api = 40,

        FlexCubeWSConverter = 41,

        RenriNex_XERO = 42
      }
}
