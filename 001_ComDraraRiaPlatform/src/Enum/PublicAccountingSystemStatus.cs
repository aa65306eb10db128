/*
 * Inactive is 0 and so the default, not Unknown, which is 9.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum PublicAccountingSystemStatus
	{
		Inactive,
		Active,
		Unknown = 9,
	}
}
