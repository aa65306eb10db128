/*
 * Kinds of file, numbered from 1 so that a default 0 names no kind.
 */
namespace Com.DraraRia.Platform.Enums
{

    public enum FileType
    {
        /// <summary>
        /// Each later member is one higher, so Revenue is 2 and NotificationXml is 23; inserting a
        /// member mid-list shifts every value after it.
        /// </summary>
        Locality = 1,
        Revenue,
        Treasury,
        TreasuryBeneficiary,
        ExchangeRates,
        AccountStatement,
        EmployeeList,
        LoanRepayment,
        PayrollByAccountNumber,
        PayrollByAccountCategory,
        CorporateCustomerProfile,
        PayrollLogFile,
        Balances,
        DomesticBeneficiary,
        HolidayCalendar,
        FileBasedPaymentIntimation,
        SSA,
        BFCoreProfile,
        FileBasedPaymentCreation,
        FileBasedPaymentCreationWithoutAuth,
        Pain002File,
        MT940,
        NotificationXml
    }

}
