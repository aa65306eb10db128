/*
 * Message direction between customer and admin, numbered 1 and 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    public enum MessageDirection
    {
        CustomerToAdmin = 1,
        AdminToCustomer = 2
    }
}
