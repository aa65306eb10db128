namespace LorvaVel.Shared
{
    /// <summary>
    /// An account offered in the from/to account drop-downs, taken from an applicable-account
    /// row (1031 number, 1082 type, 1033 currency, 1297 name, 1584 balance, 1750 main account).
    /// </summary>
    public class DropDownAccountModel
    {
        public string AccountNumber { get; set; }
        public string AccountType { get; set; }
        public string Currency { get; set; }
        public string AccountHolderName { get; set; }
        public string Amount { get; set; }
        public bool IsMainAccount { get; set; }
    }
}
