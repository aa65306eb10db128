/*
 * Mechanisms: Unknown is 0 and the default, SFTP is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum PublicAccountingSystemMechanism
	{
		Unknown,
		SFTP,
	}
}
