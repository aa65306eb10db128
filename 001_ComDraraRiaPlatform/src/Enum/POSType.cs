/*
 * POS kinds: Enquiry 0 as the default, Merchant 1, Transaction 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum POSType
    {
        Enquiry = 0,
        Merchant = 1,
        Transaction = 2
    }
    
}
