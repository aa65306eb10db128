/*
 * Personal channel limit kinds: DAILY 0, TXN 1, COUNT 2.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum PersonalChannelLimitType
	{
		DAILY = 0,
		TXN = 1,
		COUNT = 2
    }
}
