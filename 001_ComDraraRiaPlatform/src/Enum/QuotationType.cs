/*
 * Quotation kinds: None is 0 and the default, Direct 1, Indirect 2.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum QuotationType
	{
		None,

		Direct,

		Indirect
	}
}
