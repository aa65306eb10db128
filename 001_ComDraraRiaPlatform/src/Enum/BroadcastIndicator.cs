/*
 * Broadcast direction markers; None is 0, the default, then Sent and Received.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BroadcastIndicator
    {
        None = 0,
        Sent = 1,
        Received = 2
    }

}
