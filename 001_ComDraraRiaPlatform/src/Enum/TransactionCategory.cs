/*
 * Transaction categories with explicit values 0 to 11 and no gaps; FundsTransfer at 0 is the
 * default and Wallet is last.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum TransactionCategory
    {
        FundsTransfer = 0,
        Payment = 1,
        Deposit = 2,
        Withdrawal = 3,
        FeePayment = 4,
        Reversal = 5,
        EncashCheque = 6,
        IssueDraft = 7,
        PayDraft = 8,
        CancelDraft = 9,
        TermDeposit = 10,
		Wallet = 11
	}
}
