/*
 * Account details for display and selection, all plain settable strings and flags except Iban.
 */
namespace LorvaVel.Corporate.Models;

public class CustomerAccountModel
{
    public string AccountNumber { get; set; }

    public string AccountForDisplay { get; set; }

    private string _iban;

    public string Iban
    {
        get { return _iban; }
        // Null, empty or whitespace input falls back to AccountNumber as it is at this moment:
        // with AccountNumber "123", Iban = " " stores "123". Set AccountNumber first.
        set
        {
            if (!string.IsNullOrWhiteSpace(value))
                _iban = value;
            else
                _iban = AccountNumber;
        }
    }

    public string Currency { get; set; }

    public string CardNumber { get; set; }

    public string BranchCode { get; set; }

    public string AccountNickName { get; set; }

    public string Balance { get; set; }

    public string AccountType { get; set; }

    public bool IsVisible { get; set; }

    public bool IsCardAccount { get; set; }

    public string AccountKey { get; set; }
}
