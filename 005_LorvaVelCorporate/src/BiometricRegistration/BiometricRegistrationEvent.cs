namespace LorvaVel.Corporate.BiometricRegistration;

/// <summary>Why the biometric OTP screen is opened (its flavour): here, to register the biometric.</summary>
public enum BiometricRegistrationEvent : byte
{
    registration = 1
}
