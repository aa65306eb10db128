/*
 * Subscriber states 0 to 3: new or existing, each with an in-progress step.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum SubscriberStatus
	{
		NewCustomer = 0,

		NewCustomerInProgress = 1,

		ExistingCustomer = 2,

		ExistingCustomerInProgress = 3
	}
}
