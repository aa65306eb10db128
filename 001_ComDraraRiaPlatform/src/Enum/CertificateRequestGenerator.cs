/*
 * Tools that can produce a certificate request, numbered 0 to 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CertificateRequestGenerator
    {
        KeyGen=0,
        Applet=1,
        X509EnrollmentWebClassFactory=2
    }
}
