/*
 * Product kinds numbered implicitly 0 to 6, Current first and Payroll last.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ProductType
    {
        Current,

        Deposit,

        Loan,

        DebitCard,

        CreditCard,

        BusinessCard,

        Payroll
    }
}
