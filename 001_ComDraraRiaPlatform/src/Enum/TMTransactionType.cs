/*
 * Two TM transaction codes, explicitly set: Withdrawal 50 and Deposit 21.
 */
namespace Com.DraraRia.Platform.Enum
{
	public enum TMTransactionType
	{
		Withdrawal = 50,

		Deposit = 21
	}
}
