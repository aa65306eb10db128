/*
 * Shared string constants, including the card product-type name.
 */
namespace LorvaVel.Shared.Common;

public class Constants
{
	public const string Y = "Y";
	public const string PRODUCT_TYPE_CARD = "Card";
}
