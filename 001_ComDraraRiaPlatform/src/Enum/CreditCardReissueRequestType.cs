/*
 * Reasons for a card reissue request, numbered 1 to 6 in declaration order under the Flags
 * attribute.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum CreditCardReissueRequestType
    {
        ReissuingNewCard = 1,
        GeneratePinCode = 2,
        DueToValidityExpiry = 3,
        DueToDamage = 4,
        CardUnblocking = 5,
        DueToPersonalDataChange = 6
    }
}
