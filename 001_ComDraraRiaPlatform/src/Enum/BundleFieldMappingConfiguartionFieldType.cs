/*
 * Field mapping kinds numbered 0 to 4; LookUp is 0 and so the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BundleFieldMappingConfiguartionFieldType
    {
        LookUp = 0,
        Blank = 1,
        NotBlank = 2,
        AuthenticDataBundleLookUp = 3,
        AuthenticDataBundleLookUpORBlank = 4
    }
}
