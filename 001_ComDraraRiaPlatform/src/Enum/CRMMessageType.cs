/*
 * CRM message kinds, Notification (1) through Questionaire (4); 0 has no name.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CRMMessageType
    {
        Notification = 1,
        Confirmation = 2,
        Option = 3,
        Questionaire = 4
    }
}
