/*
 * Biometric kinds with explicit codes; default(BiometricType) is 0, which matches no member.
 */
namespace LorvaVel.Shared.Enum;

public enum BiometricType
{
    None = 99,
    Fingerprint = 7,
    Face = 8,
    BM = 9,
    Iris = 10
}
