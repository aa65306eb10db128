using System.Globalization;
using System.Text;

namespace LorvaVel.Shared;

/// <summary>
/// Amounts, rates, account numbers and dates as the screens show them. Amounts from the back end
/// are invariant strings ("1250.5"); the screens show them with "," between thousands, "." before
/// the decimals, as many decimals as the currency has, and the currency code after the figure
/// ("1,250.50 USD").
/// </summary>
public static partial class AppUtility
{
    /// <summary>The decimals the amount entry fields allow; set from decimalPlacesRequiredFn.</summary>
    public static int DecimalPlacesRequired { get; set; } = 2;

    // ISO 4217 currencies whose minor unit is not 2 decimals.
    private static readonly Dictionary<string, int> CurrencyDecimalPlaces = new(StringComparer.OrdinalIgnoreCase)
    {
        ["BIF"] = 0, ["CLP"] = 0, ["DJF"] = 0, ["GNF"] = 0, ["ISK"] = 0, ["JPY"] = 0, ["KMF"] = 0,
        ["KRW"] = 0, ["PYG"] = 0, ["RWF"] = 0, ["UGX"] = 0, ["UYI"] = 0, ["VND"] = 0, ["VUV"] = 0,
        ["XAF"] = 0, ["XOF"] = 0, ["XPF"] = 0,
        ["BHD"] = 3, ["IQD"] = 3, ["JOD"] = 3, ["KWD"] = 3, ["LYD"] = 3, ["OMR"] = 3, ["TND"] = 3,
        ["CLF"] = 4, ["UYW"] = 4,
    };

    private const NumberStyles AmountStyles = NumberStyles.Float | NumberStyles.AllowThousands;

    /// <summary>The number of decimals of a currency (ISO 4217 minor unit; 2 when unknown).</summary>
    public static int decimalPlacesRequiredFn(string currency)
    {
        if (!string.IsNullOrWhiteSpace(currency) && CurrencyDecimalPlaces.TryGetValue(currency.Trim(), out var places))
        {
            return places;
        }
        return 2;
    }

    /// <summary>
    /// The amount for display in the currency's decimals, cut (not rounded) to them:
    /// "1250.456", "USD" gives "1,250.45 USD". allowNegative false shows the figure without its
    /// sign (the screens mark debits by colour); showCurrency false leaves the code off;
    /// useCurrencySymbol shows the currency's symbol (resource "CCY_CURRENCY_SYMBOL") instead of
    /// the code. Text that is no number comes back unchanged.
    /// </summary>
    public static string ConvertAmountToCurrencySpecific(this string amount, string currency, bool allowNegative = false, bool showCurrency = true, bool useCurrencySymbol = false)
    {
        return FormatAmount(amount, currency, allowNegative, showCurrency, useCurrencySymbol, roundOff: false);
    }

    /// <summary>As ConvertAmountToCurrencySpecific, but rounded to the currency's decimals (half away from zero).</summary>
    public static string ConvertAmountToCurrencyWithRoundOff(this string amount, string currency, bool allowNegative = false, bool showCurrency = true, bool useCurrencySymbol = false)
    {
        return FormatAmount(amount, currency, allowNegative, showCurrency, useCurrencySymbol, roundOff: true);
    }

    private static string FormatAmount(string amount, string currency, bool allowNegative, bool showCurrency, bool useCurrencySymbol, bool roundOff)
    {
        if (amount == null)
        {
            return string.Empty;
        }
        if (!decimal.TryParse(amount.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var value))
        {
            return amount;
        }
        int places = decimalPlacesRequiredFn(currency);
        value = roundOff ? Math.Round(value, places, MidpointRounding.AwayFromZero) : TruncateTo(value, places);
        if (!allowNegative)
        {
            value = Math.Abs(value);
        }
        var text = value.ToString("#,0" + (places > 0 ? "." + new string('0', places) : string.Empty), CultureInfo.InvariantCulture);
        if (!showCurrency || string.IsNullOrWhiteSpace(currency))
        {
            return text;
        }
        var unit = currency.Trim();
        if (useCurrencySymbol)
        {
            unit = GetResource(unit.ToUpperInvariant() + "_CURRENCY_SYMBOL") ?? unit;
        }
        return text + " " + unit;
    }

    private static decimal TruncateTo(decimal value, int places)
    {
        decimal factor = 1m;
        for (int i = 0; i < places; i++)
        {
            factor *= 10m;
        }
        return decimal.Truncate(value * factor) / factor;
    }

    /// <summary>
    /// An exchange rate with its currency code: the rate keeps all its own decimals and has at
    /// least the currency's ("4100", "KHR" gives "4,100.00 KHR"; "3.6725", "AED" gives "3.6725 AED").
    /// </summary>
    public static string ConvertExchangeRateToCurrencySpecific(string rate, string currency)
    {
        if (rate == null || !decimal.TryParse(rate.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var value))
        {
            return rate ?? string.Empty;
        }
        int places = Math.Max(decimalPlacesRequiredFn(currency), DecimalsOf(value));
        var text = value.ToString("#,0" + (places > 0 ? "." + new string('0', places) : string.Empty), CultureInfo.InvariantCulture);
        return string.IsNullOrWhiteSpace(currency) ? text : text + " " + currency.Trim();
    }

    private static int DecimalsOf(decimal value)
    {
        var text = (value / 1.0000000000000000000000000000m).ToString(CultureInfo.InvariantCulture);
        int dot = text.IndexOf('.');
        return dot < 0 ? 0 : text.Length - dot - 1;
    }

    /// <summary>The number with "," between thousands, rounded to the given decimals ("4100", 2 gives "4,100.00").</summary>
    public static string ConvertToThousandSeperator(string amount, int decimalPlaces)
    {
        if (amount == null || !decimal.TryParse(amount.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var value))
        {
            return amount;
        }
        value = Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
        return value.ToString("#,0" + (decimalPlaces > 0 ? "." + new string('0', decimalPlaces) : string.Empty), CultureInfo.InvariantCulture);
    }

    /// <summary>An amount with "," between thousands and two decimals, without currency.</summary>
    public static string FormatAmountForDisplay(object amount)
    {
        return ConvertToThousandSeperator(Convert.ToString(amount, CultureInfo.InvariantCulture), 2);
    }

    /// <summary>The number in the text (invariant, thousands allowed), or 0 when it is none.</summary>
    public static double TryCastToDouble(string value)
    {
        return double.TryParse(value?.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var result) ? result : 0d;
    }

    /// <summary>The number in the text (invariant, thousands allowed), or 0 when it is none.</summary>
    public static decimal TryCastToDecimal(string value)
    {
        return decimal.TryParse(value?.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var result) ? result : 0m;
    }

    /// <summary>The number in the text as a float (chart values), or 0 when it is none.</summary>
    public static float TryCastToSingle(object value)
    {
        return float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var result) ? result : 0f;
    }

    /// <summary>The text as a double (invariant), 0 when it is none.</summary>
    public static double StringToDouble(object value)
    {
        return TryCastToDouble(Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    /// <summary>True when the entered amount is not valid: empty, no number, or not above zero.</summary>
    public static bool ValidateAmount(string amount)
    {
        return string.IsNullOrWhiteSpace(amount)
            || !decimal.TryParse(amount.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var value)
            || value <= 0;
    }

    /// <summary>
    /// True when a payment's note is mandatory: the entered amount reaches the equivalent amount the
    /// bank gives for its currency (the "142" row's 1036). Without such an amount the note is optional.
    /// </summary>
    public static bool checkNoteFieldMandatory(string equivalentAmount, string amount)
    {
        return decimal.TryParse(equivalentAmount?.Trim(), AmountStyles, CultureInfo.InvariantCulture, out var threshold)
            && TryCastToDecimal(amount) >= threshold;
    }

    /// <summary>
    /// An account number as the screens show it: the digits in groups of four
    /// ("001234567890" gives "0012 3456 7890"); other text comes back unchanged.
    /// </summary>
    public static string FormatAccountNumberForDisplay(string accountNumber)
    {
        if (string.IsNullOrEmpty(accountNumber) || !accountNumber.All(char.IsLetterOrDigit))
        {
            return accountNumber ?? string.Empty;
        }
        return GroupBy(accountNumber, 4);
    }

    /// <summary>A wallet number in groups of three ("012345678" gives "012 345 678").</summary>
    public static string FormatWalletNumberForDisplay(object walletNumber)
    {
        var text = Convert.ToString(walletNumber, CultureInfo.InvariantCulture);
        if (string.IsNullOrEmpty(text) || !text.All(char.IsLetterOrDigit))
        {
            return text ?? string.Empty;
        }
        return GroupBy(text, 3);
    }

    private static string GroupBy(string text, int size)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (i > 0 && i % size == 0)
            {
                sb.Append(' ');
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// The date read in one format and written in another, both invariant
    /// ("2024-01-05", "yyyy-MM-dd", "dd MMM yyyy" gives "05 Jan 2024"); text that does not match
    /// the first format comes back unchanged.
    /// </summary>
    public static string ConvertDateFromOneFormatIntoOther(string date, string fromFormat, string toFormat)
    {
        if (DateTime.TryParseExact(date?.Trim(), fromFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
        {
            return value.ToString(toFormat, CultureInfo.InvariantCulture);
        }
        return date;
    }

    /// <summary>A date sent as DateTime ticks, written in the format (invariant).</summary>
    public static string ConvertDateFromTickToSpecificFormat(long ticks, string format)
    {
        return new DateTime(ticks).ToString(format, CultureInfo.InvariantCulture);
    }

    private static string currentDate;

    /// <summary>The bank's business date, "yyyyMMdd"; the device's date until the back end sets it.</summary>
    public static string CurrentDate
    {
        get => currentDate ?? DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        set => currentDate = value;
    }

    /// <summary>The next business day, "yyyyMMdd", as the back end sends it.</summary>
    public static string NextWorkingDate { get; set; }

    /// <summary>
    /// The CRC of an EMV QR payload (CRC-16/CCITT-FALSE over the text up to and including "6304"),
    /// as four upper-case hex digits.
    /// </summary>
    public static string GenerateCRC(StringBuilder payload)
    {
        ushort crc = 0xFFFF;
        foreach (byte b in Encoding.UTF8.GetBytes(payload.ToString()))
        {
            crc ^= (ushort)(b << 8);
            for (int i = 0; i < 8; i++)
            {
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
        }
        return crc.ToString("X4", CultureInfo.InvariantCulture);
    }
}
