/*
 * Address and identity document lists share names but not numbers: Passport is 2 in the address
 * list and 1 in the identity list.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum OpenAccountDocumentTypeAddress
    {
        DrivingLicence = 0,
        Passbook = 1,
        Passport = 2,
        ElectricityBill = 3
    }

    public enum OpenAccountDocumentTypeIdentity
    {
        DrivingLicence = 0,
        Passport = 1,
        Passbook = 2,
        VoterCard = 3
    }
}
