using LorvaVel.Shared.Models;

namespace LorvaVel.Shared
{
    /// <summary>
    /// An account offered in the from/to account drop-downs, taken from an applicable-account
    /// row (1031 number, 1082 type, 1033 currency, 1297 name, 1584 balance, 1750 main account).
    /// It is a drop-down option itself, so account lists hold it among their options.
    /// </summary>
    public class DropDownAccountModel : PopupDropDownModel
    {
        public string AccountType { get; set; }
        public string Amount { get; set; }
        public bool IsMainAccount { get; set; }
    }
}
