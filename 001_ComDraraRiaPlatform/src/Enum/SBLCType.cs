/*
 * Five guarantee kinds at 0 to 4 and their periodic forms at 5 to 9. Only bid and performance
 * differ by exactly 5.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum SBLCType
	{
		BidGuarantee = 0,

		PerformanceGuarantee = 1,

		AdvancePaymenGuarantee = 2,

		PaymentGuarantee = 3,

		RetentionMoneyGuarantee = 4,

		BidGuaranteePeriodic = 5,

		PerformanceGuaranteePeriodic = 6,

		PaymentGuaranteePeriodic = 7,

		RetentionMoneyGuaranteePeriodic = 8,

		AdvancePaymentGuaranteePeriodic = 9
	}
}
