namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// An account as the account summary and home screens list it, from an applicable-account
    /// row: 1031 number, 1033 currency, 1297 name, 1298 nickname, 1584 balance, 1585 equivalent
    /// amount, 1282 IBAN, 1032 product type, 1777 colour.
    /// </summary>
    public abstract class GenericAccount
    {
        public string PropAccountNumber { get; set; }
        public string PropCurrency { get; set; }
        public string PropAccountName { get; set; }
        public string PropNickName { get; set; }
        public string PropAmount { get; set; }
        public string PropEquivalentAmount { get; set; }
        public string PropIBAN { get; set; }
        public string PropAccountProductType { get; set; }
        public string AccountColor { get; set; }
    }

    public class GenericCurrentAccount : GenericAccount
    {
    }

    public class GenericDepositAccount : GenericAccount
    {
    }

    public class GenericCardAccount : GenericAccount
    {
    }

    public class GenericLoanAccount : GenericAccount
    {
    }
}
