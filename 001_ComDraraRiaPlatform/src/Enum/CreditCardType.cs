/*
 * Card kinds under the Flags attribute in two ranges: card roles at 1 and 2, card products at 10
 * to 17.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum CreditCardType
    {
        PrimaryCard = 1,
        AddionalCard = 2,
        CirrusMaestro = 10,
        MasterCardBusiness = 11,
        MasterCardGold = 12,
        MasterCardStandard = 13,
        VISAClassic = 14,
        VISAGold = 15,
        VISABusiness = 16,
        VISAElectron = 17
    }

}
