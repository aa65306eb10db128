/*
 * Password kinds: drararia is 0 and the default, certificate 1, safelogin 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum TypeOfPassword
    {
        drararia = 0,
        certificate = 1,
        safelogin = 2
    }
}
