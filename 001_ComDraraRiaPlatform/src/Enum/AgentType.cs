/*
 * Browser kinds numbered 0 to 4, with FireFox as the default value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum AgentType
    {
        FireFox = 0,
        Explorer = 1,
        Safari = 2,
        Opera = 3,
        Chrome = 4
    }
}
