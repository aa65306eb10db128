/*
 * Provides a catalogue of currencies as static accessors, each named after a country, territory,
 * organisation or special-purpose unit, pairing a currency name with its ISO 4217 alphabetic and
 * numeric codes. Every accessor is an expression-bodied property, so each read builds a new Lazy
 * whose factory creates a fresh Iso4217Currency through an object initializer only when Value is
 * first read on that Lazy. The class keeps no static state, so no call order is required and
 * nothing is shared between reads. Many accessors describe the same currency, so callers compare
 * or group by AlphabeticCode or NumericCode and never by object reference.
 */
using System.Diagnostics.CodeAnalysis;

namespace StandardizedQR
{
    /// <summary>
    /// Coverage tools skip this whole class. Accessors that no test reads are therefore not
    /// reported as uncovered lines, and the large table does not pull down the project's coverage
    /// figure. Removing the attribute changes only coverage reports, not runtime behaviour.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class Iso4217Currency
    {
        /// <summary>
        /// The readable currency name, not a unique key. "Euro" is returned under many accessors,
        /// and so are "US Dollar" and "CFA Franc BEAC". The text is stored exactly as written,
        /// including non-ASCII characters such as the accented letter in Venezuela's entry and the
        /// typographic apostrophe in Tonga's. Ordinal string comparisons must match those exact
        /// characters.
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// Every entry in the table sets this to three uppercase letters. The same code appears
        /// under several accessors: Austria.Value.AlphabeticCode and Belgium.Value.AlphabeticCode
        /// both give "EUR". That makes it a reliable grouping key where the accessor name is not.
        /// Because the setter is public, a caller can overwrite it on an instance it holds, but the
        /// next read of the accessor returns a fresh object with the table's value.
        /// </summary>
        public string AlphabeticCode { get; set; }
        /// <summary>
        /// Stored as an int, so leading zeros are lost. Albania holds 8, while the three-digit ISO
        /// 4217 form is "008". Anything that needs the fixed-width form must pad it, for example
        /// NumericCode.ToString("D3"), which turns 8 into "008", 36 into "036" and leaves 840 as
        /// "840". Values in the table run from 8 (Albania) up to 999 (Zz07_No_currency).
        /// </summary>
        public int NumericCode { get; set; }
        /// <summary>
        /// Sets the pattern every accessor below follows. Reading Afghanistan creates a new Lazy;
        /// its factory runs the first time Value is read on that particular Lazy. The default Lazy
        /// constructor uses ExecutionAndPublication mode, so concurrent Value reads on one captured
        /// Lazy still produce a single instance. With var a = Afghanistan, a.Value and a.Value are
        /// the same object, but Afghanistan.Value and Afghanistan.Value are two distinct objects
        /// with equal fields.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Afghanistan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Afghani", AlphabeticCode = "AFN", NumericCode = 971 });
        /// <summary>
        /// The first of many accessors that return EUR with numeric code 978. Each one builds its
        /// own instance, so Austria.Value.NumericCode == Germany.Value.NumericCode is true (978 ==
        /// 978), while Austria.Value == Germany.Value is false because the references differ. Code
        /// that deduplicates euro countries has to key on the codes.
        /// </summary>
        public static System.Lazy<Iso4217Currency> AlandIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        /// <summary>
        /// With NumericCode 8, this is the smallest numeric code in the table and the clearest case
        /// of the dropped leading zeros described on NumericCode. Formatting with "D3" gives "008".
        /// A plain ToString() gives "8", which will not match a fixed-width three-character field.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Albania => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lek", AlphabeticCode = "ALL", NumericCode = 8 });
        /// <summary>
        /// The numeric code 12 is also held without leading zeros and pads to "012". The table is
        /// ordered by accessor name, not by code, so NumericCode values jump around from line to
        /// line: 971, 978, 8, 12 in the first four entries. No search over it may assume numeric
        /// order.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Algeria => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Algerian Dinar", AlphabeticCode = "DZD", NumericCode = 12 });
        /// <summary>
        /// The first of many USD 840 entries. The same values come back from Bonaire,
        /// BritishIndianOceanTerritory, Ecuador, ElSalvadorUSD, Guam, HaitiUSD, MarshallIslands,
        /// Micronesia, Palau, PanamaUSD, PuertoRico, TimorLeste, the Virgin Islands accessors,
        /// UnitedStatesUSD and others. Any of them can stand in for another where only the currency
        /// matters.
        /// </summary>
        public static System.Lazy<Iso4217Currency> AmericanSamoa => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Andorra => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Angola => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kwanza", AlphabeticCode = "AOA", NumericCode = 973 });
        /// <summary>
        /// The first of the accessors that return XCD 951. AntiguaAndBarbuda, Dominica, Grenada,
        /// Montserrat, SaintKitts, SaintLucia and SaintVincentAndTheGrenadines return the same name
        /// and codes, each as its own new instance.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Anguilla => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> AntiguaAndBarbuda => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        /// <summary>
        /// Argentina's numeric code 32 pads to "032". Together with the other codes below 100 (8,
        /// 12, 36, 44, 48, 50, 51, 52, 60, 64, 68, 72, 84, 90, 96), these are the entries where
        /// unpadded and padded forms differ in length.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Argentina => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Argentine Peso", AlphabeticCode = "ARS", NumericCode = 32 });
        public static System.Lazy<Iso4217Currency> Armenia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Armenian Dram", AlphabeticCode = "AMD", NumericCode = 51 });
        public static System.Lazy<Iso4217Currency> Aruba => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Aruban Florin", AlphabeticCode = "AWG", NumericCode = 533 });
        /// <summary>
        /// Numeric code 36 pads to "036". AUD with 36 is also returned by ChristmasIsland, Cocos,
        /// HeardIslandAndMcdonaldIslands, Kiribati, Nauru, NorfolkIsland and Tuvalu. A lookup from
        /// code back to accessor name is therefore one-to-many and cannot be reversed uniquely.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Australia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> Austria => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Azerbaijan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Azerbaijan Manat", AlphabeticCode = "AZN", NumericCode = 944 });
        public static System.Lazy<Iso4217Currency> Bahamas => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bahamian Dollar", AlphabeticCode = "BSD", NumericCode = 44 });
        public static System.Lazy<Iso4217Currency> Bahrain => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bahraini Dinar", AlphabeticCode = "BHD", NumericCode = 48 });
        public static System.Lazy<Iso4217Currency> Bangladesh => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Taka", AlphabeticCode = "BDT", NumericCode = 50 });
        public static System.Lazy<Iso4217Currency> Barbados => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Barbados Dollar", AlphabeticCode = "BBD", NumericCode = 52 });
        public static System.Lazy<Iso4217Currency> Belarus => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Belarusian Ruble", AlphabeticCode = "BYN", NumericCode = 933 });
        public static System.Lazy<Iso4217Currency> Belgium => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Belize => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Belize Dollar", AlphabeticCode = "BZD", NumericCode = 84 });
        /// <summary>
        /// Returns XOF 952. BurkinaFaso, CoteDIvoire, GuineaBissau, Mali, Niger, Senegal and Togo
        /// return the same values. The name "CFA Franc BCEAO" differs from the XAF entries' "CFA
        /// Franc BEAC" only in the suffix, so a prefix or substring match on "CFA Franc" would
        /// merge two different codes, 952 and 950.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Benin => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Bermuda => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bermudian Dollar", AlphabeticCode = "BMD", NumericCode = 60 });
        /// <summary>
        /// One of the places split into more than one accessor, distinguished by a suffix after the
        /// place name. BhutanRupee returns INR 356, the same values India gives. BhutanNgultrum
        /// returns BTN 64, which pads to "064". No accessor is named plain Bhutan.
        /// </summary>
        public static System.Lazy<Iso4217Currency> BhutanRupee => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Indian Rupee", AlphabeticCode = "INR", NumericCode = 356 });
        public static System.Lazy<Iso4217Currency> BhutanNgultrum => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Ngultrum", AlphabeticCode = "BTN", NumericCode = 64 });
        /// <summary>
        /// Bolivia keeps an unsuffixed name for BOB 68, while its second entry, BoliviaMvdol,
        /// carries a suffix. Chile, by contrast, has only ChilePeso and ChileFomento and no bare
        /// Chile accessor. Code that builds accessor names from a place name cannot rely on either
        /// form existing.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Bolivia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Boliviano", AlphabeticCode = "BOB", NumericCode = 68 });
        /// <summary>
        /// Returns BOV with numeric code 984. It sits in the 900-plus range like many other
        /// entries, so that range cannot be used to tell national currencies from units of account.
        /// </summary>
        public static System.Lazy<Iso4217Currency> BoliviaMvdol => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Mvdol", AlphabeticCode = "BOV", NumericCode = 984 });
        public static System.Lazy<Iso4217Currency> Bonaire => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> BosniaAndHerzegovina => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Convertible Mark", AlphabeticCode = "BAM", NumericCode = 977 });
        public static System.Lazy<Iso4217Currency> Botswana => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pula", AlphabeticCode = "BWP", NumericCode = 72 });
        /// <summary>
        /// Returns NOK 578, the same values as Norway and SvalbardAndJanMayen, each as a separate
        /// instance.
        /// </summary>
        public static System.Lazy<Iso4217Currency> BouvetIsland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Norwegian Krone", AlphabeticCode = "NOK", NumericCode = 578 });
        public static System.Lazy<Iso4217Currency> Brazil => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Brazilian Real", AlphabeticCode = "BRL", NumericCode = 986 });
        public static System.Lazy<Iso4217Currency> BritishIndianOceanTerritory => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> BruneiDarussalam => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Brunei Dollar", AlphabeticCode = "BND", NumericCode = 96 });
        public static System.Lazy<Iso4217Currency> Bulgaria => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bulgarian Lev", AlphabeticCode = "BGN", NumericCode = 975 });
        public static System.Lazy<Iso4217Currency> BurkinaFaso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Burundi => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Burundi Franc", AlphabeticCode = "BIF", NumericCode = 108 });
        public static System.Lazy<Iso4217Currency> CaboVerde => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Cabo Verde Escudo", AlphabeticCode = "CVE", NumericCode = 132 });
        public static System.Lazy<Iso4217Currency> Cambodia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Riel", AlphabeticCode = "KHR", NumericCode = 116 });
        /// <summary>
        /// The first XAF 950 entry. CentralAfricanRepublic, Chad, CongoBEACH, EquatorialGuinea and
        /// Gabon return the same name and codes. These differ from the XOF entries in code as well
        /// as in the suffix of the name.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Cameroon => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        public static System.Lazy<Iso4217Currency> Canada => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Seltelixn Dollar", AlphabeticCode = "CAD", NumericCode = 124 });
        public static System.Lazy<Iso4217Currency> CaymanIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Cayman Islands Dollar", AlphabeticCode = "KYD", NumericCode = 136 });
        public static System.Lazy<Iso4217Currency> CentralAfricanRepublic => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        public static System.Lazy<Iso4217Currency> Chad => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        /// <summary>
        /// Chile has two accessors with distinct codes: ChilePeso gives CLP 152 and ChileFomento
        /// gives CLF 990. They share only the "Chile" prefix of the property name, so matching on
        /// that prefix returns both.
        /// </summary>
        public static System.Lazy<Iso4217Currency> ChilePeso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Chilean Peso", AlphabeticCode = "CLP", NumericCode = 152 });
        public static System.Lazy<Iso4217Currency> ChileFomento => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Unidad de Fomento", AlphabeticCode = "CLF", NumericCode = 990 });
        public static System.Lazy<Iso4217Currency> China => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Yuan Renminbi", AlphabeticCode = "CNY", NumericCode = 156 });
        public static System.Lazy<Iso4217Currency> ChristmasIsland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> Cocos => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        /// <summary>
        /// Colombia follows the same two-entry pattern: ColombiaPeso gives COP 170 and
        /// ColombiaValorReal gives COU 970. The two entries share no alphabetic code letters beyond
        /// "CO".
        /// </summary>
        public static System.Lazy<Iso4217Currency> ColombiaPeso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Colombian Peso", AlphabeticCode = "COP", NumericCode = 170 });
        public static System.Lazy<Iso4217Currency> ColombiaValorReal => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Unidad de Valor Real", AlphabeticCode = "COU", NumericCode = 970 });
        public static System.Lazy<Iso4217Currency> Comoros => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Comorian Franc ", AlphabeticCode = "KMF", NumericCode = 174 });
        /// <summary>
        /// The two Congo accessors return different currencies. CongoFranc gives CDF 976, while
        /// CongoBEACH gives XAF 950, the same values as Cameroon and the other XAF entries.
        /// </summary>
        public static System.Lazy<Iso4217Currency> CongoFranc => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Congolese Franc", AlphabeticCode = "CDF", NumericCode = 976 });
        public static System.Lazy<Iso4217Currency> CongoBEACH => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        /// <summary>
        /// The first NZD 554 entry. NewZealand, Niue, Pitcairn and Tokelau return identical values.
        /// </summary>
        public static System.Lazy<Iso4217Currency> CookIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Zealand Dollar", AlphabeticCode = "NZD", NumericCode = 554 });
        public static System.Lazy<Iso4217Currency> CostaRica => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Costa Rican Colon", AlphabeticCode = "CRC", NumericCode = 188 });
        public static System.Lazy<Iso4217Currency> CoteDIvoire => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Croatia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kuna", AlphabeticCode = "HRK", NumericCode = 191 });
        /// <summary>
        /// CubaPeso gives CUP 192 and CubaPesoConvertible gives CUC 931. Because the second name
        /// starts with the first, a name prefix test for "CubaPeso" matches both accessors.
        /// </summary>
        public static System.Lazy<Iso4217Currency> CubaPeso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Cuban Peso", AlphabeticCode = "CUP", NumericCode = 192 });
        public static System.Lazy<Iso4217Currency> CubaPesoConvertible => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Peso Convertible", AlphabeticCode = "CUC", NumericCode = 931 });
        /// <summary>
        /// The identifier contains a non-ASCII letter. C# accepts Unicode letters in identifiers,
        /// so callers must type it exactly, and reflection-based lookups by name must use the same
        /// character. SaintBarthélemy is another such name. Curaçao returns ANG 532, as does
        /// SintMaartenDutchPart.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Curaçao => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Netherlands Antillean Guilder", AlphabeticCode = "ANG", NumericCode = 532 });
        public static System.Lazy<Iso4217Currency> Cyprus => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Czechia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Czech Koruna", AlphabeticCode = "CZK", NumericCode = 203 });
        /// <summary>
        /// Returns DKK 208, the same as FaroeIslands and Greenland.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Denmark => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Danish Krone", AlphabeticCode = "DKK", NumericCode = 208 });
        public static System.Lazy<Iso4217Currency> Djibouti => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Djibouti Franc", AlphabeticCode = "DJF", NumericCode = 262 });
        public static System.Lazy<Iso4217Currency> Dominica => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> DominicanRepublic => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Dominican Peso", AlphabeticCode = "DOP", NumericCode = 214 });
        public static System.Lazy<Iso4217Currency> Ecuador => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Egypt => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Egyptian Pound", AlphabeticCode = "EGP", NumericCode = 818 });
        /// <summary>
        /// ElSalvadorColon gives SVC 222 and ElSalvadorUSD gives USD 840. Haiti, Panama and the
        /// United States follow a similar split, with one accessor whose suffix is USD.
        /// </summary>
        public static System.Lazy<Iso4217Currency> ElSalvadorColon => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "El Salvador Colon", AlphabeticCode = "SVC", NumericCode = 222 });
        public static System.Lazy<Iso4217Currency> ElSalvadorUSD => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> EquatorialGuinea => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        public static System.Lazy<Iso4217Currency> Eritrea => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Nakfa", AlphabeticCode = "ERN", NumericCode = 232 });
        public static System.Lazy<Iso4217Currency> Estonia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Ethiopia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Ethiopian Birr", AlphabeticCode = "ETB", NumericCode = 230 });
        /// <summary>
        /// An accessor named after a union of countries rather than a single country. It returns
        /// the same EUR 978 as the individual euro members, so it adds no new code.
        /// </summary>
        public static System.Lazy<Iso4217Currency> EuropeanUnion => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> FalklandIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Falkland Islands Pound", AlphabeticCode = "FKP", NumericCode = 238 });
        public static System.Lazy<Iso4217Currency> FaroeIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Danish Krone", AlphabeticCode = "DKK", NumericCode = 208 });
        public static System.Lazy<Iso4217Currency> Fiji => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Fiji Dollar", AlphabeticCode = "FJD", NumericCode = 242 });
        public static System.Lazy<Iso4217Currency> Finland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> France => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> FrenchGuiana => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        /// <summary>
        /// The first XPF 953 entry, shared with NewCaledonia and WallisAndFutuna.
        /// </summary>
        public static System.Lazy<Iso4217Currency> FrenchPolynesia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFP Franc", AlphabeticCode = "XPF", NumericCode = 953 });
        public static System.Lazy<Iso4217Currency> FrenchSouthernTerritories => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Gabon => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BEAC", AlphabeticCode = "XAF", NumericCode = 950 });
        public static System.Lazy<Iso4217Currency> Gambia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Dalasi", AlphabeticCode = "GMD", NumericCode = 270 });
        public static System.Lazy<Iso4217Currency> Georgia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lari", AlphabeticCode = "GEL", NumericCode = 981 });
        public static System.Lazy<Iso4217Currency> Germany => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Ghana => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Ghana Cedi", AlphabeticCode = "GHS", NumericCode = 936 });
        public static System.Lazy<Iso4217Currency> Gibraltar => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Gibraltar Pound", AlphabeticCode = "GIP", NumericCode = 292 });
        public static System.Lazy<Iso4217Currency> Greece => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Greenland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Danish Krone", AlphabeticCode = "DKK", NumericCode = 208 });
        public static System.Lazy<Iso4217Currency> Grenada => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> Guadeloupe => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Guam => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Guatemala => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Quetzal", AlphabeticCode = "GTQ", NumericCode = 320 });
        /// <summary>
        /// The first GBP 826 entry. IsleOfMan, Jersey and
        /// UnitedKingdomOfGreatBritainAndNorthernIreland return the same values.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Guernsey => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pound Sterling", AlphabeticCode = "GBP", NumericCode = 826 });
        public static System.Lazy<Iso4217Currency> Guinea => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Guinean Franc", AlphabeticCode = "GNF", NumericCode = 324 });
        public static System.Lazy<Iso4217Currency> GuineaBissau => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Guyana => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Guyana Dollar", AlphabeticCode = "GYD", NumericCode = 328 });
        /// <summary>
        /// HaitiGourde gives HTG 332 and HaitiUSD gives USD 840.
        /// </summary>
        public static System.Lazy<Iso4217Currency> HaitiGourde => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Gourde", AlphabeticCode = "HTG", NumericCode = 332 });
        public static System.Lazy<Iso4217Currency> HaitiUSD => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> HeardIslandAndMcdonaldIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> HolySee => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Honduras => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lempira", AlphabeticCode = "HNL", NumericCode = 340 });
        public static System.Lazy<Iso4217Currency> HongKong => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Hong Kong Dollar", AlphabeticCode = "HKD", NumericCode = 344 });
        public static System.Lazy<Iso4217Currency> Hungary => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Forint", AlphabeticCode = "HUF", NumericCode = 348 });
        public static System.Lazy<Iso4217Currency> Iceland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Iceland Krona", AlphabeticCode = "ISK", NumericCode = 352 });
        /// <summary>
        /// INR 356 here is identical to BhutanRupee's values, another case where two accessor names
        /// map to one code.
        /// </summary>
        public static System.Lazy<Iso4217Currency> India => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Indian Rupee", AlphabeticCode = "INR", NumericCode = 356 });
        public static System.Lazy<Iso4217Currency> Indonesia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rupiah", AlphabeticCode = "IDR", NumericCode = 360 });
        /// <summary>
        /// Named after an organisation rather than a territory. It returns XDR 960, and its
        /// Currency text includes a parenthesised expansion, so Currency strings cannot be assumed
        /// to be short single names.
        /// </summary>
        public static System.Lazy<Iso4217Currency> InternationalMonetaryFund => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "SDR (Special Drawing Right)", AlphabeticCode = "XDR", NumericCode = 960 });
        public static System.Lazy<Iso4217Currency> Iran => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Iranian Rial", AlphabeticCode = "IRR", NumericCode = 364 });
        public static System.Lazy<Iso4217Currency> Iraq => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Iraqi Dinar", AlphabeticCode = "IQD", NumericCode = 368 });
        public static System.Lazy<Iso4217Currency> Ireland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> IsleOfMan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pound Sterling", AlphabeticCode = "GBP", NumericCode = 826 });
        public static System.Lazy<Iso4217Currency> Israel => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Israeli Sheqel", AlphabeticCode = "ILS", NumericCode = 376 });
        public static System.Lazy<Iso4217Currency> Italy => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Jamaica => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Jamaican Dollar", AlphabeticCode = "JMD", NumericCode = 388 });
        public static System.Lazy<Iso4217Currency> Japan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Yen", AlphabeticCode = "JPY", NumericCode = 392 });
        public static System.Lazy<Iso4217Currency> Jersey => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pound Sterling", AlphabeticCode = "GBP", NumericCode = 826 });
        public static System.Lazy<Iso4217Currency> Jordan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Jordanian Dinar", AlphabeticCode = "JOD", NumericCode = 400 });
        public static System.Lazy<Iso4217Currency> Kazakhstan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Tenge", AlphabeticCode = "KZT", NumericCode = 398 });
        public static System.Lazy<Iso4217Currency> Kenya => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kenyan Shilling", AlphabeticCode = "KES", NumericCode = 404 });
        public static System.Lazy<Iso4217Currency> Kiribati => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        /// <summary>
        /// The two Korea accessors are different currencies, KPW 408 and KRW 410, not a place with
        /// two currencies. Only the numeric and alphabetic codes tell them apart reliably.
        /// </summary>
        public static System.Lazy<Iso4217Currency> KoreaDemocraticPeopleRepublicOf => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "North Korean Won", AlphabeticCode = "KPW", NumericCode = 408 });
        public static System.Lazy<Iso4217Currency> KoreaTheRepublicOf => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Won", AlphabeticCode = "KRW", NumericCode = 410 });
        public static System.Lazy<Iso4217Currency> Kuwait => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kuwaiti Dinar", AlphabeticCode = "KWD", NumericCode = 414 });
        public static System.Lazy<Iso4217Currency> Kyrgyzstan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Som", AlphabeticCode = "KGS", NumericCode = 417 });
        public static System.Lazy<Iso4217Currency> Lao => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lao Kip", AlphabeticCode = "LAK", NumericCode = 418 });
        public static System.Lazy<Iso4217Currency> Latvia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Lebanon => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lebanese Pound", AlphabeticCode = "LBP", NumericCode = 422 });
        /// <summary>
        /// LesothoLoti gives LSL 426 and LesothoRand gives ZAR 710. ZAR 710 is also returned by
        /// NamibiaRand and SouthAfrica.
        /// </summary>
        public static System.Lazy<Iso4217Currency> LesothoLoti => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Loti", AlphabeticCode = "LSL", NumericCode = 426 });
        public static System.Lazy<Iso4217Currency> LesothoRand => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rand", AlphabeticCode = "ZAR", NumericCode = 710 });
        public static System.Lazy<Iso4217Currency> Liberia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Liberian Dollar", AlphabeticCode = "LRD", NumericCode = 430 });
        public static System.Lazy<Iso4217Currency> Libya => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Libyan Dinar", AlphabeticCode = "LYD", NumericCode = 434 });
        /// <summary>
        /// Returns CHF 756, the same values as SwitzerlandFranc.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Liechtenstein => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Swiss Franc", AlphabeticCode = "CHF", NumericCode = 756 });
        public static System.Lazy<Iso4217Currency> Lithuania => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Luxembourg => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Macao => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pataca", AlphabeticCode = "MOP", NumericCode = 446 });
        public static System.Lazy<Iso4217Currency> Macedonia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Denar", AlphabeticCode = "MKD", NumericCode = 807 });
        public static System.Lazy<Iso4217Currency> Madagascar => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Malagasy Ariary", AlphabeticCode = "MGA", NumericCode = 969 });
        public static System.Lazy<Iso4217Currency> Malawi => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Malawi Kwacha", AlphabeticCode = "MWK", NumericCode = 454 });
        public static System.Lazy<Iso4217Currency> Malaysia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Malaysian Ringgit", AlphabeticCode = "MYR", NumericCode = 458 });
        public static System.Lazy<Iso4217Currency> Maldives => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rufiyaa", AlphabeticCode = "MVR", NumericCode = 462 });
        public static System.Lazy<Iso4217Currency> Mali => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Malta => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> MarshallIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Martinique => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Mauritania => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Ouguiya", AlphabeticCode = "MRU", NumericCode = 929 });
        public static System.Lazy<Iso4217Currency> Mauritius => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Mauritius Rupee", AlphabeticCode = "MUR", NumericCode = 480 });
        public static System.Lazy<Iso4217Currency> Mayotte => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        /// <summary>
        /// A multi-country grouping entry returning XUA 965. Like the other X-prefixed codes here,
        /// it is not tied to one territory.
        /// </summary>
        public static System.Lazy<Iso4217Currency> MemberCountriesOfTheAfricanDevelopmentBankGroup => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "ADB Unit of Account", AlphabeticCode = "XUA", NumericCode = 965 });
        /// <summary>
        /// MexicoPeso gives MXN 484 and MexicoUDI gives MXV 979. The Currency text of the second
        /// includes a parenthesised abbreviation.
        /// </summary>
        public static System.Lazy<Iso4217Currency> MexicoPeso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Mexican Peso", AlphabeticCode = "MXN", NumericCode = 484 });
        public static System.Lazy<Iso4217Currency> MexicoUDI => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Mexican Unidad de Inversion (UDI)", AlphabeticCode = "MXV", NumericCode = 979 });
        public static System.Lazy<Iso4217Currency> Micronesia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Moldova => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Moldovan Leu", AlphabeticCode = "MDL", NumericCode = 498 });
        public static System.Lazy<Iso4217Currency> Monaco => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Mongolia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Tugrik", AlphabeticCode = "MNT", NumericCode = 496 });
        public static System.Lazy<Iso4217Currency> Montenegro => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Montserrat => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> Morocco => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Moroccan Dirham", AlphabeticCode = "MAD", NumericCode = 504 });
        public static System.Lazy<Iso4217Currency> Mozambique => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Mozambique Metical", AlphabeticCode = "MZN", NumericCode = 943 });
        public static System.Lazy<Iso4217Currency> Myanmar => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kyat", AlphabeticCode = "MMK", NumericCode = 104 });
        /// <summary>
        /// NamibiaDollar gives NAD 516 and NamibiaRand gives ZAR 710, the same values as South
        /// Africa.
        /// </summary>
        public static System.Lazy<Iso4217Currency> NamibiaDollar => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Namibia Dollar", AlphabeticCode = "NAD", NumericCode = 516 });
        public static System.Lazy<Iso4217Currency> NamibiaRand => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rand", AlphabeticCode = "ZAR", NumericCode = 710 });
        public static System.Lazy<Iso4217Currency> Nauru => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> Nepal => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Nepalese Rupee", AlphabeticCode = "NPR", NumericCode = 524 });
        public static System.Lazy<Iso4217Currency> Netherlands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> NewCaledonia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFP Franc", AlphabeticCode = "XPF", NumericCode = 953 });
        public static System.Lazy<Iso4217Currency> NewZealand => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Zealand Dollar", AlphabeticCode = "NZD", NumericCode = 554 });
        public static System.Lazy<Iso4217Currency> Nicaragua => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Cordoba Oro", AlphabeticCode = "NIO", NumericCode = 558 });
        public static System.Lazy<Iso4217Currency> Niger => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Nigeria => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Naira", AlphabeticCode = "NGN", NumericCode = 566 });
        public static System.Lazy<Iso4217Currency> Niue => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Zealand Dollar", AlphabeticCode = "NZD", NumericCode = 554 });
        public static System.Lazy<Iso4217Currency> NorfolkIsland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> NorthernMarianaIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Norway => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Norwegian Krone", AlphabeticCode = "NOK", NumericCode = 578 });
        public static System.Lazy<Iso4217Currency> Oman => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rial Omani", AlphabeticCode = "OMR", NumericCode = 512 });
        public static System.Lazy<Iso4217Currency> Pakistan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pakistan Rupee", AlphabeticCode = "PKR", NumericCode = 586 });
        public static System.Lazy<Iso4217Currency> Palau => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        /// <summary>
        /// PanamaBalboa gives PAB 590 and PanamaUSD gives USD 840.
        /// </summary>
        public static System.Lazy<Iso4217Currency> PanamaBalboa => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Balboa", AlphabeticCode = "PAB", NumericCode = 590 });
        public static System.Lazy<Iso4217Currency> PanamaUSD => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> PapuaNewGuinea => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Kina", AlphabeticCode = "PGK", NumericCode = 598 });
        public static System.Lazy<Iso4217Currency> Paraguay => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Guarani", AlphabeticCode = "PYG", NumericCode = 600 });
        public static System.Lazy<Iso4217Currency> Peru => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Sol", AlphabeticCode = "PEN", NumericCode = 604 });
        public static System.Lazy<Iso4217Currency> Philippines => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Philippine Piso", AlphabeticCode = "PHP", NumericCode = 608 });
        public static System.Lazy<Iso4217Currency> Pitcairn => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Zealand Dollar", AlphabeticCode = "NZD", NumericCode = 554 });
        public static System.Lazy<Iso4217Currency> Poland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Zloty", AlphabeticCode = "PLN", NumericCode = 985 });
        public static System.Lazy<Iso4217Currency> Portugal => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> PuertoRico => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Qatar => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Qatari Rial", AlphabeticCode = "QAR", NumericCode = 634 });
        public static System.Lazy<Iso4217Currency> Reunion => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Romania => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Romanian Leu", AlphabeticCode = "RON", NumericCode = 946 });
        public static System.Lazy<Iso4217Currency> RussianFederation => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Russian Ruble", AlphabeticCode = "RUB", NumericCode = 643 });
        public static System.Lazy<Iso4217Currency> Rwanda => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rwanda Franc", AlphabeticCode = "RWF", NumericCode = 646 });
        /// <summary>
        /// Another identifier with a non-ASCII letter, which callers must write exactly. Like the
        /// other euro accessors, it returns EUR 978.
        /// </summary>
        public static System.Lazy<Iso4217Currency> SaintBarthélemy => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SaintHelena => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Saint Helena Pound", AlphabeticCode = "SHP", NumericCode = 654 });
        public static System.Lazy<Iso4217Currency> SaintKitts => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> SaintLucia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> SaintMartinFrenchPart => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SaintPierreAndMiquelon => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SaintVincentAndTheGrenadines => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "East Caribbean Dollar", AlphabeticCode = "XCD", NumericCode = 951 });
        public static System.Lazy<Iso4217Currency> Samoa => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Tala", AlphabeticCode = "WST", NumericCode = 882 });
        public static System.Lazy<Iso4217Currency> SanMarino => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SaoTomeAndPrincipe => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Dobra", AlphabeticCode = "STN", NumericCode = 930 });
        public static System.Lazy<Iso4217Currency> SaudiArabia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Saudi Riyal", AlphabeticCode = "SAR", NumericCode = 682 });
        public static System.Lazy<Iso4217Currency> Senegal => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Serbia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Serbian Dinar", AlphabeticCode = "RSD", NumericCode = 941 });
        public static System.Lazy<Iso4217Currency> Seychelles => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Seychelles Rupee", AlphabeticCode = "SCR", NumericCode = 690 });
        public static System.Lazy<Iso4217Currency> SierraLeone => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Leone", AlphabeticCode = "SLL", NumericCode = 694 });
        public static System.Lazy<Iso4217Currency> Singapore => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Singapore Dollar", AlphabeticCode = "SGD", NumericCode = 702 });
        public static System.Lazy<Iso4217Currency> SintMaartenDutchPart => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Netherlands Antillean Guilder", AlphabeticCode = "ANG", NumericCode = 532 });
        /// <summary>
        /// The longest place-style name in the table. It returns XSU 994, an X-prefixed code like
        /// the other non-national entries.
        /// </summary>
        public static System.Lazy<Iso4217Currency> SistemaUnitarioDeCompensacionRegionalDePagosSucre => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Sucre", AlphabeticCode = "XSU", NumericCode = 994 });
        public static System.Lazy<Iso4217Currency> Slovakia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> Slovenia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SolomonIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Solomon Islands Dollar", AlphabeticCode = "SBD", NumericCode = 90 });
        public static System.Lazy<Iso4217Currency> Somalia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Somali Shilling", AlphabeticCode = "SOS", NumericCode = 706 });
        public static System.Lazy<Iso4217Currency> SouthAfrica => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Rand", AlphabeticCode = "ZAR", NumericCode = 710 });
        public static System.Lazy<Iso4217Currency> SouthSudan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "South Sudanese Pound", AlphabeticCode = "SSP", NumericCode = 728 });
        public static System.Lazy<Iso4217Currency> Spain => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Euro", AlphabeticCode = "EUR", NumericCode = 978 });
        public static System.Lazy<Iso4217Currency> SriLanka => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Sri Lanka Rupee", AlphabeticCode = "LKR", NumericCode = 144 });
        public static System.Lazy<Iso4217Currency> Sudan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Sudanese Pound", AlphabeticCode = "SDG", NumericCode = 938 });
        public static System.Lazy<Iso4217Currency> Suriname => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Surinam Dollar", AlphabeticCode = "SRD", NumericCode = 968 });
        public static System.Lazy<Iso4217Currency> SvalbardAndJanMayen => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Norwegian Krone", AlphabeticCode = "NOK", NumericCode = 578 });
        public static System.Lazy<Iso4217Currency> Swaziland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Lilangeni", AlphabeticCode = "SZL", NumericCode = 748 });
        public static System.Lazy<Iso4217Currency> Sweden => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Swedish Krona", AlphabeticCode = "SEK", NumericCode = 752 });
        /// <summary>
        /// Switzerland has three accessors, not two: SwitzerlandFranc gives CHF 756,
        /// SwitzerlandWirEuro gives CHE 947 and SwitzerlandWirFranc gives CHW 948. Code that pairs
        /// place names with currencies must allow more than two entries per prefix.
        /// </summary>
        public static System.Lazy<Iso4217Currency> SwitzerlandFranc => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Swiss Franc", AlphabeticCode = "CHF", NumericCode = 756 });
        public static System.Lazy<Iso4217Currency> SwitzerlandWirEuro => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "WIR Euro", AlphabeticCode = "CHE", NumericCode = 947 });
        public static System.Lazy<Iso4217Currency> SwitzerlandWirFranc => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "WIR Franc", AlphabeticCode = "CHW", NumericCode = 948 });
        public static System.Lazy<Iso4217Currency> SyrianArabRepublic => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Syrian Pound", AlphabeticCode = "SYP", NumericCode = 760 });
        public static System.Lazy<Iso4217Currency> Taiwan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Taiwan Dollar", AlphabeticCode = "TWD", NumericCode = 901 });
        public static System.Lazy<Iso4217Currency> Tajikistan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Somoni", AlphabeticCode = "TJS", NumericCode = 972 });
        public static System.Lazy<Iso4217Currency> Tanzania => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Tanzanian Shilling", AlphabeticCode = "TZS", NumericCode = 834 });
        public static System.Lazy<Iso4217Currency> Thailand => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Baht", AlphabeticCode = "THB", NumericCode = 764 });
        public static System.Lazy<Iso4217Currency> TimorLeste => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Togo => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFA Franc BCEAO", AlphabeticCode = "XOF", NumericCode = 952 });
        public static System.Lazy<Iso4217Currency> Tokelau => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "New Zealand Dollar", AlphabeticCode = "NZD", NumericCode = 554 });
        /// <summary>
        /// The name uses a typographic right single quotation mark, not the ASCII apostrophe. An
        /// ordinal comparison against "Pa'anga" typed with a keyboard apostrophe returns false.
        /// AlphabeticCode "TOP" or NumericCode 776 avoids that mismatch.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Tonga => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pa’anga", AlphabeticCode = "TOP", NumericCode = 776 });
        public static System.Lazy<Iso4217Currency> TrinidadAndTobago => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Trinidad and Tobago Dollar", AlphabeticCode = "TTD", NumericCode = 780 });
        public static System.Lazy<Iso4217Currency> Tunisia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Tunisian Dinar", AlphabeticCode = "TND", NumericCode = 788 });
        public static System.Lazy<Iso4217Currency> Turkey => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Turkish Lira", AlphabeticCode = "TRY", NumericCode = 949 });
        public static System.Lazy<Iso4217Currency> Turkmenistan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Turkmenistan New Manat", AlphabeticCode = "TMT", NumericCode = 934 });
        public static System.Lazy<Iso4217Currency> TurksAndCaicosIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> Tuvalu => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Australian Dollar", AlphabeticCode = "AUD", NumericCode = 36 });
        public static System.Lazy<Iso4217Currency> Uganda => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Uganda Shilling", AlphabeticCode = "UGX", NumericCode = 800 });
        public static System.Lazy<Iso4217Currency> Ukraine => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Hryvnia", AlphabeticCode = "UAH", NumericCode = 980 });
        public static System.Lazy<Iso4217Currency> UnitedArabEmirates => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "UAE Dirham", AlphabeticCode = "AED", NumericCode = 784 });
        public static System.Lazy<Iso4217Currency> UnitedKingdomOfGreatBritainAndNorthernIreland => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Pound Sterling", AlphabeticCode = "GBP", NumericCode = 826 });
        public static System.Lazy<Iso4217Currency> UnitedStatesMinorOutlyingIslands => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        /// <summary>
        /// UnitedStatesUSD gives USD 840, and UnitedStatesUSDNextDay gives USN 997 with the
        /// Currency text "US Dollar (Next day)". A StartsWith("US Dollar") test on Currency matches
        /// both, so distinguishing them needs the codes.
        /// </summary>
        public static System.Lazy<Iso4217Currency> UnitedStatesUSD => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> UnitedStatesUSDNextDay => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar (Next day)", AlphabeticCode = "USN", NumericCode = 997 });
        /// <summary>
        /// UruguayPeso gives UYU 858 and UruguayUI gives UYI 940. The Currency text of the second
        /// is a long descriptive name with a parenthesised abbreviation.
        /// </summary>
        public static System.Lazy<Iso4217Currency> UruguayPeso => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Peso Uruguayo", AlphabeticCode = "UYU", NumericCode = 858 });
        public static System.Lazy<Iso4217Currency> UruguayUI => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Uruguay Peso en Unidades Indexadas (UI)", AlphabeticCode = "UYI", NumericCode = 940 });
        public static System.Lazy<Iso4217Currency> Uzbekistan => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Uzbekistan Sum", AlphabeticCode = "UZS", NumericCode = 860 });
        public static System.Lazy<Iso4217Currency> Vanuatu => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Vatu", AlphabeticCode = "VUV", NumericCode = 548 });
        /// <summary>
        /// The Currency text contains an accented vowel, so it must be stored and compared as
        /// Unicode text. Its codes are VEF and 937.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Venezuela => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bolívar", AlphabeticCode = "VEF", NumericCode = 937 });
        public static System.Lazy<Iso4217Currency> Vietnam => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Dong", AlphabeticCode = "VND", NumericCode = 704 });
        public static System.Lazy<Iso4217Currency> VirginIslandsBritish => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> VirginIslandsUS => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "US Dollar", AlphabeticCode = "USD", NumericCode = 840 });
        public static System.Lazy<Iso4217Currency> WallisAndFutuna => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "CFP Franc", AlphabeticCode = "XPF", NumericCode = 953 });
        /// <summary>
        /// Returns MAD 504, identical to Morocco.
        /// </summary>
        public static System.Lazy<Iso4217Currency> WesternSahara => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Moroccan Dirham", AlphabeticCode = "MAD", NumericCode = 504 });
        public static System.Lazy<Iso4217Currency> Yemen => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Yemeni Rial", AlphabeticCode = "YER", NumericCode = 886 });
        public static System.Lazy<Iso4217Currency> Zambia => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Zambian Kwacha", AlphabeticCode = "ZMW", NumericCode = 967 });
        public static System.Lazy<Iso4217Currency> Zimbabwe => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Zimbabwe Dollar", AlphabeticCode = "ZWL", NumericCode = 932 });
        /// <summary>
        /// The Zz-prefixed accessors sort after Zambia and Zimbabwe in an ordinal name listing,
        /// because 'z' follows every lowercase letter that begins the second character of the other
        /// Z names. The first four return XBA 955, XBB 956, XBC 957 and XBD 958, whose Currency
        /// texts differ only in their trailing descriptions.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Zz01_BondMarketsUnitEuropean_eurco => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bond Markets Unit European Composite Unit (EURCO)", AlphabeticCode = "XBA", NumericCode = 955 });
        public static System.Lazy<Iso4217Currency> Zz02_BondMarketsUnitEuropean_emu6 => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bond Markets Unit European Monetary Unit (E.M.U.-6)", AlphabeticCode = "XBB", NumericCode = 956 });
        public static System.Lazy<Iso4217Currency> Zz03_BondMarketsUnitEuropean_eua9 => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bond Markets Unit European Unit of Account 9 (E.U.A.-9)", AlphabeticCode = "XBC", NumericCode = 957 });
        public static System.Lazy<Iso4217Currency> Zz04_BondMarketsUnitEuropean_eua17 => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Bond Markets Unit European Unit of Account 17 (E.U.A.-17)", AlphabeticCode = "XBD", NumericCode = 958 });
        /// <summary>
        /// The Currency text here is a description of the code's use rather than a currency name,
        /// so it is unsuitable for display as a currency label. The codes are XTS and 963.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Zz06_Testing_code => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Codes specifically reserved for testing purposes", AlphabeticCode = "XTS", NumericCode = 963 });
        /// <summary>
        /// Holds the highest numeric code in the table, 999, with code XXX. Like Zz06_Testing_code,
        /// its Currency text is a sentence-like description rather than a name.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Zz07_No_currency => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "The codes assigned for transactions where no currency is involved", AlphabeticCode = "XXX", NumericCode = 999 });
        /// <summary>
        /// Gold, Silver, Platinum and Palladium return XAU 959, XAG 961, XPT 962 and XPD 964. The
        /// numeric order (959, 961, 962, 964) does not follow the order of the accessors in the
        /// table, so no code can be derived from its neighbour.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Zz08_Gold => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Gold", AlphabeticCode = "XAU", NumericCode = 959 });
        public static System.Lazy<Iso4217Currency> Zz09_Palladium => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Palladium", AlphabeticCode = "XPD", NumericCode = 964 });
        public static System.Lazy<Iso4217Currency> Zz10_Platinum => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Platinum", AlphabeticCode = "XPT", NumericCode = 962 });
        /// <summary>
        /// The last accessor. Adding another entry means copying this line's form: an
        /// expression-bodied static property returning a new Lazy whose factory sets all three
        /// properties. An omitted property is left at null or 0 in the created instance.
        /// </summary>
        public static System.Lazy<Iso4217Currency> Zz11_Silver => new System.Lazy<Iso4217Currency>(() => new Iso4217Currency { Currency = "Silver", AlphabeticCode = "XAG", NumericCode = 961 });
    }
}
