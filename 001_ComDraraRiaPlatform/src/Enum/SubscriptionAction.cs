/*
 * Subscription actions 1 to 3: new, edit, unsubscribe; zero is unnamed.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
	public enum SubscriptionAction
	{
		NewCustomer = 1,

		EditCustomer = 2,

		Unsubscribe = 3
	}
}
