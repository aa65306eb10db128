/*
 * Host transaction codes in two groups, CIB and PIB, with explicit four-digit values from 1001 to
 * 1030.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum HostTransactionType
    {
        #region CIB Methods
        CIBDomesticPaymentSingle = 1001,
        CIBDomesticPaymentBulk = 1005,
        CIBInterAccountTransferFX = 1011,
        CIBInternationalPayment = 1015,
        CIBInterAccountTransfer = 1020,
        #endregion

        #region PIB Methods
        /// <summary>
        /// PIB reuses CIB's 1001, 1011 and 1020, so such a number alone can't tell the groups
        /// apart, and converting it to text may give either name.
        /// </summary>
        PIBThirdPartyTransfer = 1001,
        PIBInterAccountTransferFX = 1011,
        PIBInterAccountTransfer = 1020,
        PIBBillPayment = 1030,
        #endregion

    }
}
