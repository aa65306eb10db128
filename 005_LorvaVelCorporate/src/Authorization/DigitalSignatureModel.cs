namespace LorvaVel.Corporate.Authorization;

/// <summary>
/// A digital signature over the instructions being authorised (AuthorizationList sends the
/// certificate as base64 under 1503 and the signed data under 1502).
/// </summary>
public class DigitalSignatureModel
{
    public byte[] CertificateData { get; set; }
    public string SignedData { get; set; }
}
