/*
 * KYC actions 1 to 3, with None set apart at 99.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum KycActionType
	{
		SendToCore = 1,

		MacAuthorisation = 2,

		NoAction = 3,

		None = 99,
	}
}
