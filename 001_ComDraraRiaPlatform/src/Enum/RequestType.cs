/*
 * Request kinds 0 to 4, numbered implicitly, with All at 0 as the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum RequestType
    {
        All,

        StatementRequest,

        AuthenticationChangeRequest,

        ChangePasswordDeliveryMechanismRequest,

        AuthorisationChangeRequest
    }
}
