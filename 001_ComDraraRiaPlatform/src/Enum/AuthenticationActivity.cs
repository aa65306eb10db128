/*
 * Activities that require authentication: Login (1) and Authorisation (2).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum AuthenticationActivity
    {
        Login = 1,
        Authorisation = 2
    }
}
