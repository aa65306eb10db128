/*
 * Turns back-end account rows into account models, then into the options of the account pop-ups,
 * and builds the authorisation screens' filter lists. Rows go through
 * CreateFromAccountDropDownModel into DropDownAccountModel items, which
 * CreateDataSourceForFromAccountDropDown formats into PopupDropDownModel options. The "to" list
 * reuses that same builder. The service-type filter depends on the shared AuthorizationTypes
 * setting, so it reflects whatever that setting holds when it is called. SetSelectedItem then
 * marks the user's choice through IsVisible.
 */
using System.Collections.ObjectModel;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Shared;

/// <summary>
/// The account and filter drop-downs the payment and authorisation screens share.
/// </summary>
public static partial class AppUtility
{
    /// <summary>
    /// The accounts of an answer's account rows ("44"): 1031 number, 1033 currency, 1097
    /// available balance (else 1584 balance), 1297 name, 1082 type, 1750 main-account flag.
    /// </summary>
    public static ObservableCollection<DropDownAccountModel> CreateFromAccountDropDownModel(IList<BFDictionary<string, string>> response)
    {
        // A new collection is built on each call, and a null response gives an empty one.
        var accounts = new ObservableCollection<DropDownAccountModel>();
        foreach (var row in response ?? Enumerable.Empty<BFDictionary<string, string>>())
        {
            // Only rows whose 1017 is "44" are account rows; all others are skipped. Calling
            // Equals on the literal means a missing or null 1017 fails the test without throwing.
            if (!"44".Equals(row.GetValueOrDefault("1017")))
            {
                continue;
            }
            // The available balance (1097) is preferred. When it is empty or missing, the plain
            // balance (1584) is used instead: 1097 "" with 1584 "500.00" gives Amount "500.00".
            var available = row.GetValueOrDefault("1097");
            accounts.Add(new DropDownAccountModel
            {
                AccountNumber = row.GetValueOrDefault("1031"),
                Currency = row.GetValueOrDefault("1033"),
                Amount = string.IsNullOrEmpty(available) ? row.GetValueOrDefault("1584") : available,
                AccountHolderName = row.GetValueOrDefault("1297"),
                AccountType = row.GetValueOrDefault("1082"),
                IsMainAccount = IsYes(row.GetValueOrDefault("1750")),
            });
        }
        return accounts;
    }

    /// <summary>
    /// The options of a "pay from" drop-down: the holder name (with "(main account)" on the main
    /// account), the account number as value and for display, and "currency amount".
    /// </summary>
    public static ObservableCollection<PopupDropDownModel> CreateDataSourceForFromAccountDropDown(IList<DropDownAccountModel> accounts, string mainLabel, string accountLabel)
    {
        var options = new ObservableCollection<PopupDropDownModel>();
        foreach (var account in accounts ?? Enumerable.Empty<DropDownAccountModel>())
        {
            // With mainLabel "Main" and accountLabel "Account", the main account shows as "Holder
            // (Main Account)". Every other account shows the holder name alone.
            var text = account.IsMainAccount ? $"{account.AccountHolderName} ({mainLabel} {accountLabel})" : account.AccountHolderName;
            // allowNegative true keeps the minus sign of an overdrawn balance. The currency is
            // left off here because the next line puts it in front. The figure is cut, not
            // rounded: "1250.456" in "USD" gives "1,250.45".
            var balance = ConvertAmountToCurrencySpecific(account.Amount, account.Currency, true, false);
            // Trim drops the leading space when Currency is null or empty. For example, "
            // 1,250.45" becomes "1,250.45".
            options.Add(new PopupDropDownModel(text, account.AccountNumber, $"{account.Currency} {balance}".Trim(), account.AccountNumber,
                account.Currency, FormatAccountNumberForDisplay(account.AccountNumber), account.AccountHolderName));
        }
        return options;
    }

    /// <summary>The options of a "transfer to" drop-down over the caller's own accounts (as the "pay from" one).</summary>
    public static ObservableCollection<PopupDropDownModel> CreateDataSourceForToAccountDropDown(IList<DropDownAccountModel> accounts, string mainLabel, string accountLabel)
    {
        // The "to" list is identical to the "from" list, so any change to the "from" builder also
        // changes it.
        return CreateDataSourceForFromAccountDropDown(accounts, mainLabel, accountLabel);
    }

    /// <summary>The authorisation screens' filters.</summary>
    public static class Authorisation
    {
        public static class AccountFilterConstants
        {
            // AuthorizationTypes groups to the instruction types (1444) each one covers.
            private static readonly Dictionary<string, string[]> ServiceTypeGroups = new()
            {
                ["AUTHORISATION_TYPE_TRANSFERS"] = new[]
                {
                    "INTER_ACCOUNT_TRANSFER", "TRANSFER_TO_SAME_BANK", "DOMESTIC_PAYMENT_SINGLE", "DOMESTIC_PAYMENT_BULK",
                    "DOMESTIC_PAYMENT_BULK_SI", "INTERNATIONAL_PAYMENT_BULK", "INTERNATIONAL_PAYMENT_BULK_SI", "INTERNATIONAL_PAYMENTS",
                    "EDIT_INTER_ACCOUNT_TRANSFER_SI", "DELETE_INTER_ACCOUNT_TRANSFER_SI", "EDIT_DOMESTIC_PAYMENT_SINGLE_SI",
                    "DELETE_DOMESTIC_PAYMENT_SINGLE_SI", "EDIT_TRANSFER_TO_SAME_BANK_SI", "DELETE_TRANSFER_TO_SAME_BANK_SI",
                    "EDIT_DOMESTIC_PAYMENT_BULK_SI", "DELETE_DOMESTIC_PAYMENT_BULK_SI", "EDIT_INTERNATIONAL_PAYMENT_BULK_SI",
                    "DELETE_INTERNATIONAL_PAYMENT_BULK_SI", "EDIT_INTERNATIONAL_TRANSFER_SI", "DELETE_INTERNATIONAL_TRANSFER_SI",
                },
                ["AUTHORISATION_TYPE_PAYMENTS"] = new[] { "PAYMENT", "EDIT_BILL_PAYMENT_SI", "DELETE_BILL_PAYMENT_SI" },
                ["AUTHORISATION_TYPE_PAYROLL"] = new[] { "PAYROLL", "EDIT_PAYROLL_SI", "DELETE_PAYROLL_SI" },
                ["AUTHORISATION_TYPE_OTHERS"] = new[]
                {
                    "OPEN_FIXED_DEPOSIT", "STOP_CHEQUE_REQUEST", "CHEQUE_BOOK_REQUEST", "CARD_SETTING", "SETUP_OVERSEAS_BENEFICIARY",
                    "SETUP_ORDINARY_BENEFICIARY", "MAINTAIN_OVERSEAS_BENEFICIARY", "MAINTAIN_ORDINARY_BENEFICIARY",
                    "DELETE_OVERSEAS_BENEFICIARY", "DELETE_DOMESTIC_BENEFICIARY", "APPLY_FOR_LOAN",
                },
            };

            /// <summary>"All" and each group the bank allows (AppUtility.AuthorizationTypes), valued by its ","-joined instruction types.</summary>
            public static List<PopupDropDownModel> GetServiceTypeList()
            {
                // "ALL" always comes first, even when no groups are allowed.
                var list = new List<PopupDropDownModel> { new PopupDropDownModel(BankFlexResx.label_all, "ALL") };
                // AuthorizationTypes is a comma-separated list of group names. Names are trimmed
                // and empty entries are dropped. A null value counts as empty, which leaves only
                // "All".
                foreach (var type in (AuthorizationTypes ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()))
                {
                    // Group names that are not in ServiceTypeGroups are skipped silently. Options
                    // follow the order of AuthorizationTypes, and a repeated name adds its option
                    // twice.
                    if (ServiceTypeGroups.TryGetValue(type, out var instructionTypes))
                    {
                        // The option's value is the group's joined instruction types. For example,
                        // AUTHORISATION_TYPE_PAYROLL gives
                        // "PAYROLL,EDIT_PAYROLL_SI,DELETE_PAYROLL_SI".
                        list.Add(new PopupDropDownModel(GetResource(type), string.Join(",", instructionTypes)));
                    }
                }
                return list;
            }

            /// <summary>The money-movement statuses to filter by.</summary>
            public static List<PopupDropDownModel> GetTransctionStatusList()
            {
                // A fresh list is returned on each call, so IsVisible marks set by one screen
                // don't carry over to another.
                return new List<PopupDropDownModel>
                {
                    new PopupDropDownModel(BankFlexResx.label_all_status, "ALL"),
                    new PopupDropDownModel(BankFlexResx.instructionstatus_inprocess, "InProcess"),
                    new PopupDropDownModel(BankFlexResx.instructionstatus_processed, "Processed"),
                    new PopupDropDownModel(BankFlexResx.instructionstatus_rejected, "Rejected"),
                    new PopupDropDownModel(BankFlexResx.instructionstatus_scheduled, "Scheduled"),
                    new PopupDropDownModel(BankFlexResx.instructionstatus_partialProcessed, "PartialProcessed"),
                };
            }

            /// <summary>The instruction (approval) statuses (1473) to filter by.</summary>
            public static List<PopupDropDownModel> GetInstructionStatusList()
            {
                // These values must match the 1473 status text exactly, spaces included, as in
                // "Waiting For Checker".
                return new List<PopupDropDownModel>
                {
                    new PopupDropDownModel(BankFlexResx.label_all_status, "ALL"),
                    new PopupDropDownModel(BankFlexResx.authorization_historyStatus_waitingForApproval, "Waiting For Checker"),
                    new PopupDropDownModel(BankFlexResx.AUTHORISATION_STATUS_AUTHORISED, "Authorised"),
                    new PopupDropDownModel(BankFlexResx.AUTHORISATION_STATUS_REVERT_BACK, "Deauthorised"),
                    new PopupDropDownModel(BankFlexResx.AUTHORISATION_STATUS_DECLINED, "Rejected"),
                    new PopupDropDownModel(BankFlexResx.INSTRUCTION_STATUS_EXPIRED, "Expired"),
                };
            }

            /// <summary>Marks the chosen option (IsVisible) and unmarks the others.</summary>
            public static void SetSelectedItem(PopupDropDownModel selected, IEnumerable<PopupDropDownModel> options)
            {
                foreach (var option in options ?? Enumerable.Empty<PopupDropDownModel>())
                {
                    // An option is marked when it is the selected object itself or has the same
                    // OptionValue, so a copy of the chosen option still marks the original. When
                    // selected is null, only options whose OptionValue is null are marked.
                    option.IsVisible = ReferenceEquals(option, selected) || option.OptionValue == selected?.OptionValue;
                }
            }
        }
    }
}
