/*
 * The values are distinct bits that combine with |; without [Flags], 3 prints as "3".
 */
namespace LorvaVel.Shared.Enum;

public enum DepositProperties
{
    MATURITY_OPTIONS = 0x1,
    CURRENCY_SELECTION = 0x02
}
