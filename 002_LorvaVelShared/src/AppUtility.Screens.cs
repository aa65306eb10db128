using System.Collections;

namespace LorvaVel.Shared;

/// <summary>
/// Small readings of back-end rows that many screens share: logon keys, instruction status and
/// type texts, cached answers and popup sizes.
/// </summary>
public static partial class AppUtility
{
    /// <summary>The user part of a logon key "user_contract" ("ab12_C001" gives "ab12").</summary>
    public static string GetUserNameFromLogonKey(string logonKey)
    {
        if (string.IsNullOrEmpty(logonKey))
        {
            return string.Empty;
        }
        int separator = logonKey.IndexOf('_');
        return separator < 0 ? logonKey : logonKey.Substring(0, separator);
    }

    private static string StatusTextOf(string selectedMenu)
    {
        var fields = (selectedMenu ?? string.Empty).Split("|±|");
        return fields.Length > 2 ? fields[2] : string.Empty;
    }

    /// <summary>
    /// The processing status of an instruction's money movement, from the status text in field
    /// 1547 ("|±|"-separated, third part); empty for instructions that move no money
    /// (beneficiaries, card settings, ...: <paramref name="movesNoMoney"/>).
    /// </summary>
    public static string GetTransactionStatus(string selectedMenu, bool movesNoMoney)
    {
        if (movesNoMoney)
        {
            return string.Empty;
        }
        var status = StatusTextOf(selectedMenu);
        return GetResource("instructionstatus_" + status.Replace(" ", string.Empty)) ?? status;
    }

    /// <summary>The text colour of that status: green when processed, red when rejected or failed, else black.</summary>
    public static string GetTransactionStatusColor(string selectedMenu)
    {
        var status = StatusTextOf(selectedMenu).ToUpperInvariant();
        if (status.Contains("PROCESSED") || status.Contains("SUCCESS") || status.Contains("AUTHORISED") && !status.Contains("DEAUTHORISED"))
        {
            return "#008000";
        }
        if (status.Contains("REJECT") || status.Contains("FAIL") || status.Contains("DEAUTHORISED"))
        {
            return "#EF3A36";
        }
        return "#000";
    }

    /// <summary>"Recurring payment" for recurring or standing (…_SI) instructions, else "Immediate payment".</summary>
    public static string GetInstructionTypeText(string instructionType, bool isRecurring)
    {
        bool recurring = isRecurring || (instructionType ?? string.Empty).EndsWith("_SI", StringComparison.OrdinalIgnoreCase);
        return GetResource(recurring ? "recurrent_payment" : "immediate_payment");
    }

    /// <summary>The customer's address as the statements print it (logon row fields 1469 and 1283).</summary>
    public static string FormatAddressForReport()
    {
        var parts = new[] { UserContext.GetValueOrDefault("1469"), UserContext.GetValueOrDefault("1283") }
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .Distinct();
        return string.Join(", ", parts);
    }

    /// <summary>An answer kept in the local database under the key (see Utility.StoreDeviceServiceResponseInAppCache), or null.</summary>
    public static IList<BFDictionary<string, string>> GetDeviceServiceResponseFromLocalDatabase(string key, bool isBFDictionary = true)
    {
        var stored = Database?.CheckAndRetrieveAppProperty(key, nameof(GetDeviceServiceResponseFromLocalDatabase));
        if (string.IsNullOrEmpty(stored))
        {
            return null;
        }
        return Deserialize(Convert.FromBase64String(stored));
    }

    private const double DropDownRowHeight = 50d;
    private const double AccountDropDownRowHeight = 70d;
    private const double DropDownHeaderHeight = 60d;

    /// <summary>
    /// The height of a drop-down popup for its items: a header and one row per item (account
    /// rows are taller), at most seven tenths of the screen height when that is known.
    /// </summary>
    public static double GetDropDownHeight(ICollection items, string dropDownKind)
    {
        double rowHeight = "POPUP_ACCOUNT_DROPDOWN".Equals(dropDownKind) ? AccountDropDownRowHeight : DropDownRowHeight;
        double height = DropDownHeaderHeight + (items?.Count ?? 0) * rowHeight;
        double screenHeight = screenSize.Value;
        return screenHeight > 0 ? Math.Min(height, screenHeight * 0.7) : height;
    }
}
