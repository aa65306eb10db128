/*
 * String message type codes for a request and its response, kept as constants.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public sealed class ISO8583Mtid
    {
        public const string LFSRequest = "0200";
        public const string LFSResponse = "0210";
    }
}
