/*
 * Deposit product codes held as explicit values; the default 0 matches no member.
 */
namespace LorvaVel.Shared.Enum;

public enum DepositProducts
{
    product01 = 6600
    ,product02 = 6003
    ,product03 = 6000
}
