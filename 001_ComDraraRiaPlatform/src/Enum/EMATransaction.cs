/*
 * Assigns fixed int codes to a long list of named transaction and request kinds in the
 * EMATransaction enum; there is no logic here, only the mapping. Every member carries an explicit
 * value, so a member's number never depends on where it sits, and source order is not numeric
 * order. The numbering has gaps, and several names share one value, which makes those names
 * aliases of each other at runtime. Anything that stores, sends or compares these members as ints
 * depends on the numbers, so changing a number changes what an already stored int reads back as.
 */
namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// The int base type holds every value below, the largest being 111261. Any int can be cast to
    /// EMATransaction without error, including numbers no member declares, so Enum.IsDefined is
    /// what separates a declared code from an undeclared one.
    /// </summary>
    public enum EMATransaction : int
    {
        /// <summary>
        /// Zero is the default of the type: a new EMATransaction field, a fresh array slot or
        /// default(EMATransaction) reads as None until a real code is assigned.
        /// </summary>
        None = 0,
        /// <summary>
        /// Values 1 to 3 are not used in this opening run but are taken much further down by the
        /// BFEX_MPay members and the BFAB fixed-deposit members.
        /// </summary>
        LoadRevenue = 4,
        LoadBankBranch = 5,
        LoadTreasuryBeneficiary = 6,
        PayrollIntimation = 7,
        /// <summary>
        /// The list skips 8 to 10, 12 and 14. Those ints still cast to the enum, but because no
        /// name matches, ToString gives the digits; for example, (EMATransaction)8 prints as "8".
        /// </summary>
        BulkPaymentOrder = 11,
        PIBOperationalAccountTransactionHistory = 13,
        DepositAccountTransactionHistory = 15,
        LoanAccountBalanceEnquiry = 16,
        LoanAccountTransactionHistory = 17,
        CreditAccountTransactionHistory = 18,
        InterAccountFundTransferForSameCurrency = 19,
        InterAccountFundTransferForDiffCurrency = 20,
        LoadBalances = 21,
        GeneratePayrollByAccountNumber = 22,
        EmployeeListRequest = 23,
        ExchangeRate = 24,
        InstructionStatus = 25,
        /// <summary>
        /// 26 has no member, and neither do 41, 61 and 73 further on.
        /// </summary>
        FluxManagerReport = 27,
        OperationalAccountTransactionHistory = 28,
        GenerateEmployeeList = 29,
        LoadEmployeeList = 30,
        DebitAccountTransactionHistory = 31,
        DepositAccountBalanceEnquiry = 32,
        LoadExchangeRate = 33,
        GeneratePayrollByAccountCategory = 34,
        LoadAccountStatement = 35,
        LoadPayrollByAccountNumber = 36,
        InternationalPaymentTransmission = 37,
        AccountStatement = 38,
        ChargeInstructionForAccountStatement = 39,
        LoadPayrollByAccountCategory = 40,
        LoadLoanRepaymentFile = 42,
        CheckGlobus = 43,
        CheckQSytem = 44,
        CheckCardSuite = 45,
        ExchangeRatesCard = 46,
        UpdateProfile = 47,
        LoadSinglePaymentEbicDbf = 48,
        LoadInternationalPaymentCsv = 49,
        LoadOverseasBankBranch = 50,
        LoadTreasury = 51,
        LoadTreasuryAccount = 52,
        /// <summary>
        /// 53 to 57, between LoadTreasuryAccount and this member, are assigned near the bottom of
        /// the list to the LoadSinglePayment and LoadInternationalPayment import members. The run
        /// from 48 to 58 is complete only when both places are read together.
        /// </summary>
        LoadHolidayCalendar = 58,
        PaymentFileIntimation = 59,
        InstructionStatusPB = 60,
        PIBInterAccountFundTransferForSameCurrency = 62,
        PIBInterAccountFundTransferForDiffCurrency = 63,
        PIBThirdPartyFundTransfer = 64,
        PIBBillPayment = 65,
        LoadNBMExchangeRate = 66,
        GetInvoice = 67,
        PayInvoice = 68,
        PIBOperationalBalanceEnquiry = 69,
        PIBLoanAccountBalanceEnquiry = 70,
        /// <summary>
        /// This member is 72, while the next line is 71. Enum.GetValues orders members by value,
        /// not by source position, so PIBExchangeRate comes first there.
        /// </summary>
        PIBDepositAccountBalanceEnquiry = 72,
        PIBExchangeRate = 71,
        PIBDebitAccountTransactionHistory = 74,
        PIBDepositAccountTransactionHistory = 75,
        PIBLoanAccountTransactionHistory = 76,
        PIBCreditAccountTransactionHistory = 77,
        GetOrganizationProperties = 78,
        QuickPay = 79,
        GetAllChargesByOrganization = 80,
        AdhocBillPayment = 81,
        PersonalGlobusContra = 82,
        RetrieveCardBalanceAndTxnTM = 83,
        InterAccountToCardTM = 84,
        ReconciliationTM = 85,
        BulkPaymentTM = 86,
        PaymentTM = 87,
        WithdrawalContraTM = 88,
        CheckConnectionStatusTM = 89,
        RetrieveCardNumberFromHost = 90,
        InternationalPaymentTM = 91,
        InterAccountFromCardTM = 92,
        InterAccountCardToCardTM = 93,
        InterAccountToCardFXTM = 94,
        InterAccountFromCardFXTM = 95,
        InterAccountCardToCardFXTM = 96,
        DepositContraTM = 97,
        PIBThirdPartyFundTransferFromCardTM = 98,
        PIBInterAccountToCardTM = 99,
        PIBInterAccountFromCardTM = 100,
        PIBInterAccountCardToCardTM = 101,
        PIBInterAccountToCardFXTM = 102,
        PIBInterAccountFromCardFXTM = 103,
        PIBInterAccountCardToCardFXTM = 104,
        PIBBillPaymentFromCardTM = 105,
        PIBAdhocBillPaymentFromCardTM = 106,
        RetrieveGlobusIdForCardNumberFromHost = 107,
        CorporateGlobusContra = 108,
        UpdateProfilePIB = 109,
        /// <summary>
        /// 111 is unused (110 is followed by 112), and so are 114 and 116 among the NonStop members
        /// below.
        /// </summary>
        PIBTelephoneOperatorMoldcellPayment = 110,
        PIBTelephoneOperatorMoldcellFromCardTM = 112,
        PIBInterAccountFundTransferForSameCurrencyNonStop = 113,
        PIBInterAccountFundTransferForDiffCurrencyNonStop = 115,
        InterAccountFundTransferForSameCurrencyNonStop = 117,
        InterAccountFundTransferForDiffCurrencyNonStop = 118,
        DepositOppositeTM = 119,
        WithdrawalOppositeTM = 120,
        CheckMoldcell = 121,
        MoldcellCheckPayment = 122,
        /// <summary>
        /// MoldcellPayment takes 126 ahead of 123 to 125, and 127 has no member.
        /// </summary>
        MoldcellPayment = 126,
        /// <summary>
        /// This member shares 122 with MoldcellCheckPayment, so the two names are one value. ==
        /// matches either one, a switch cannot list both as case labels because they are the same
        /// constant, and ToString on 122 returns one of the two names with no guarantee which.
        /// </summary>
        MoldcellSubscriberInquiryForPostPaid = 122,
        MoldcellSubscriberInquiryForPrePaid = 123,
        PIBTelephoneOperatorMoldcellPrepaidPayment = 124,
        PIBTelephoneOperatorMoldcellPrepaidFromCardTM = 125,
        OrangeSubscriberInquiry = 128,
        PIBTelephoneOperatorOrangePayment = 129,
        PIBTelephoneOperatorOrangeFromCardTM = 130,
        OrangePayment = 131,
        /// <summary>
        /// WalletBalanceEnquiry through PIB_EconiqProfile run from 132 to 139. Five of these
        /// numbers, 134 to 138, are declared again just below under other names.
        /// </summary>
        WalletBalanceEnquiry = 132,
        WalletAccountStatement = 133,
        PerformWalletToWallet = 134,
        RegisterToWalletServices = 135,
        ImportDomesticDBO = 136,
        ChangePasswordDeliveryMethodPIB = 137,
        PIB_CRMEconiqCheckCampaign = 138,
        PIB_EconiqProfile = 139,
        /// <summary>
        /// UniteGetAccountInfo, PIBTelephoneOperatorUnitePayment,
        /// PIBTelephoneOperatorUniteFromCardTM, UnitePayment and LoadSSA take 134 to 138 in that
        /// order. They pair one-to-one with PerformWalletToWallet, RegisterToWalletServices,
        /// ImportDomesticDBO, ChangePasswordDeliveryMethodPIB and PIB_CRMEconiqCheckCampaign.
        /// Enum.Parse of "LoadSSA" gives 138, but converting that value back to text may produce
        /// PIB_CRMEconiqCheckCampaign, so a round trip by name does not hold for these members.
        /// </summary>
        UniteGetAccountInfo = 134,
        PIBTelephoneOperatorUnitePayment = 135,
        PIBTelephoneOperatorUniteFromCardTM = 136,
        UnitePayment = 137,
        LoadSSA = 138,
        /// <summary>
        /// 148 is also BFEX_FacturaMD_GetAllCharges a few lines down, so this member and that one
        /// compare equal.
        /// </summary>
        RetailFetchCustomerInvoices = 148,
        /// <summary>
        /// The BFEX_MPay members take 1 to 3, the lowest codes after None. 1 and 2 are given again
        /// further down to BFAB_GetFixedDepositInterestRate and
        /// BFAB_GetFixedDepositMaturityInformation.
        /// </summary>
        BFEX_MPay_Status = 1,
        BFEX_MPay_GetInvoice = 2,
        BFEX_MPay_PayInvoice = 3,
        /// <summary>
        /// The BFEX_FacturaMD members run from 143 to 149. 143 is shared with
        /// LoadInternationalPaymentIDocExcel further down, and 150 and 151 have no member.
        /// </summary>
        BFEX_FacturaMD_Status = 143,
        BFEX_FacturaMD_GetInvoice = 144,
        BFEX_FacturaMD_PayInvoice = 145,
        BFEX_FacturaMD_GetOrganisationProperties = 146,
        BFEX_FacturaMD_QuickPay = 147,
        BFEX_FacturaMD_GetAllCharges = 148,
        BFEX_FacturaMD_GetOrganisations = 149,
        BFEX_QSGCards_Current_Statement = 152,
        BFEX_QSGCards_Historical_Statement = 153,
        /// <summary>
        /// BFEX_Absolut members start at 154 and run through 194, with holes at 159 and 174. More
        /// BFEX_Absolut members hold 211 to 255, 140 to 142, and 198, 199, 203 and 204 elsewhere in
        /// the list.
        /// </summary>
        BFEX_Absolut_GetClientInfo = 154,
        BFEX_Absolut_GetConturi = 155,
        BFEX_Absolut_GetCont = 156,
        BFEX_Absolut_GetTranzactii = 157,
        BFEX_Absolut_GetCurs = 158,
        BFEX_Absolut_GetClientIdForCont = 160,
        BFEX_Absolut_GetBanciMD = 161,
        BFEX_Absolut_GetSucursale = 162,
        BFEX_Absolut_GetSwiftList = 163,
        BFEX_Absolut_GetKYCDetailPersonal = 164,
        BFEX_Absolut_UpdateKYCPersonal = 165,
        BFEX_Absolut_PostPlataDom = 166,
        BFEX_Absolut_GetCoreStatus = 167,
        BFEX_Absolut_GetKYCDetailCorporate = 168,
        BFEX_Absolut_UpdateKYCCorporate = 169,
        BFEX_Absolut_GetLocalityList = 170,
        BFEX_Absolut_PostPlataVal = 171,
        BFEX_Absolut_GetCardAccounts = 172,
        BFEX_Absolut_GetDepositProducts = 173,
        BFEX_Absolut_GetPltValStatus = 175,
        BFEX_Absolut_PostPlataDomFromCard = 176,
        BFEX_Absolut_PostSchimb = 177,
        BFEX_Absolut_PostOpenCC = 178,
        BFEX_Absolut_PostCloseCC = 179,
        BFEX_Absolut_GetOcaccStatus = 180,
        BFEX_Absolut_PostOpenDeposit = 181,
        BFEX_Absolut_GetDepositStatus = 182,
        BFEX_Absolut_GetValute = 183,
        BFEX_Absolut_PostChangeMaturityOption = 184,
        BFEX_Absolut_GetCreditCardProducts = 185,
        BFEX_Absolut_ValidateCardRequest = 186,
        BFEX_Absolut_CreateCardRequest = 187,
        BFEX_Absolut_DecodeCardTypeToPlastic = 188,
        BFEX_Absolut_GetContInfo = 189,
        BFEX_Absolut_GetFxStatus = 190,
        BFEX_Absolut_ValidateCardholder = 191,
        BFEX_Absolut_CreateAdditionalCardRequest = 192,
        BFEX_Absolut_GetTrezorerii = 193,
        BFEX_Absolut_GetProcessingDetails = 194,
        /// <summary>
        /// The Swift members take 195 to 197 and the LFS_ISO members take 200 to 202. The numbers
        /// around them, 198, 199, 203 and 204, are not free because BFEX_Absolut members use them
        /// further down. The whole list has to be searched before a new value is picked.
        /// </summary>
        Swift_GetStatement = 195,
        Swift_GetStatementExport = 196,
        Swift_PerformInternationalPayment = 197,
        LFS_ISO_BalanceEnquiry = 200,
        LFS_ISO_MiniStatement = 201,
        LFS_ISO_FundTransfer = 202,
        /// <summary>
        /// Load_Sanctions_List is 210, and 205 to 209 have no member.
        /// </summary>
        Load_Sanctions_List = 210,
        BFEX_Absolut_GetAvailableDeposits = 211,
        BFEX_Absolut_PostReplenishDeposit = 212,
        BFEX_Absolut_GetDepositDetails = 213,
        BFEX_Absolut_PostCloseDeposit = 214,
        BFEX_Absolut_PostWithdrawDeposit = 215,
        BFEX_Absolut_PostChangeContCurrent = 216,
        BFEX_Absolut_GetPltComList = 217,
        BFEX_Absolut_GetDepositTermsAndConditions = 218,
        BFEX_Absolut_GetPltComData = 219,
        BFEX_Absolut_PostSchimbFromCard = 220,
        /// <summary>
        /// 221 to 223 are unused. 225 and 226 belong to LoadPayrollFile and
        /// BFEX_Absolut_GetPowerOfAttorney further down.
        /// </summary>
        BFEX_Absolut_PostPlataValFromCard = 224,
        BFEX_QSGCards_Reversal_Intl_Payment = 227,
        BFEX_Absolut_GetLikeConturi = 228,
        BFEX_Absolut_GetCardContractContactNume = 229,
        BFEX_Absolut_SendSmsNotification = 230,
        BFEX_Absolut_GetContorData = 231,
        BFEX_Absolut_PostContorData = 232,
        BFEX_Absolut_PostOpenDepositFromCard = 233,
        BFEX_Absolut_PostOpenDepositFromFT = 234,
        BFEX_Absolut_GetComisionPltDom = 235,
        BFEX_Absolut_GetDepositAccountNumber = 236,
        BFEX_QSGCards_Reversal_Debit = 237,
        BFEX_Absolut_GetPltDomStatus = 238,
        BFEX_Absolut_GetMonetarLitere = 239,
        BFEX_Absolut_GetTrezoObPlata = 240,
        BFEX_Absolut_PostPlataDomFromCardFetchCommission = 241,
        BFEX_Absolut_GetDepositContAndProductName = 242,
        BFEX_Absolut_GetMultipleCont = 243,
        BFEX_QSGCards_Multiple_Current_Statement = 244,
        BFEX_Absolut_GetTrezoBenef = 245,
        BFEX_Absolut_GetCardInitialPayment = 246,
        BFEX_Absolut_CreateCardRequestFromCard = 247,
        BFEX_Absolut_CreateCardRequestAfterCard = 248,
        BFEX_Absolut_PostPrSal = 249,
        BFEX_Absolut_GetSalaryProjectName = 250,
        BFEX_Absolut_AddEmployee = 251,
        BFEX_Absolut_DeleteEmployee = 252,
        BFEX_Absolut_UpdateEmployee = 253,
        BFEX_Absolut_CheckEmployee = 254,
        BFEX_Absolut_GetClientInfoByCont = 255,
        /// <summary>
        /// BFEX_Absolut_GetEmployeeList (142) and BFEX_Absolut_PostReplenishDepositFromFT (141)
        /// share their values with LoadInternationalPaymentEbicExcel and
        /// LoadSinglePaymentIDocExcel, which are declared lower in the list. Of these three
        /// BFEX_Absolut members, only BFEX_Absolut_PostReplenishDepositFromCard at 140 is unshared.
        /// </summary>
        BFEX_Absolut_GetEmployeeList = 142,
        BFEX_Absolut_PostReplenishDepositFromCard = 140,
        BFEX_Absolut_PostReplenishDepositFromFT = 141,
        LoadPayrollFile = 225,
        /// <summary>
        /// LoadPayrollFileExcel jumps to 435, inside the 430s used by BFAB members later, and it
        /// appears there only once.
        /// </summary>
        LoadPayrollFileExcel = 435,
        BFEX_Absolut_GetPowerOfAttorney = 226,
        BFEX_Absolut_GetPrsalStatus = 198,
        BFEX_Absolut_GetSalaryProjectCont = 199,
        BFEX_Absolut_GetClientRoles = 203,
        BFEX_Absolut_UpdateClientExt = 204,
        /// <summary>
        /// The BR_Core members use six-digit codes, far above every other value but well inside the
        /// int range. They are declared in descending order and sit outside the numbering of the
        /// neighbouring groups.
        /// </summary>
        BR_Core_GetGroupedPayments = 111261,
        BR_Core_GetPaymentCommission = 111254,
        BR_Core_GetDebtInfo = 111253,
        /// <summary>
        /// Both BFAB fixed-deposit members reuse 1 and 2 from BFEX_MPay_Status and
        /// BFEX_MPay_GetInvoice. A stored 1 cannot tell which of the two names was meant, and
        /// Enum.GetName on it returns only one of them.
        /// </summary>
        BFAB_GetFixedDepositInterestRate = 1,
        BFAB_GetFixedDepositMaturityInformation = 2,
        /// <summary>
        /// Codes 300 to 406 form an unbroken run of BFAB members. Many FlexCube12_DataLink
        /// operations here have a FlexCube8_DataLink twin with the same suffix under another
        /// number; for example, GetBeneficiaryNameForAccount is 300 here and 341 below. Changing
        /// one leaves its twin's code as it was.
        /// </summary>
        BFAB_FlexCube12_DataLink_GetBeneficiaryNameForAccount = 300,
        BFAB_FlexCube_WS_CreateChequeBook = 301,
        BFAB_FlexCube12_DataLink_GetCustomerDetailsForCustomerNo = 302,
        BFAB_FlexCube12_DataLink_GetCustomerCurrentAccountsForCustomerNo = 303,
        BFAB_FlexCube12_DataLink_GetCustomerDepositAccountsForCustomerNo = 304,
        BFAB_FlexCube12_DataLink_GetCustomerLoanAccountsForCustomerNo = 305,
        BFAB_FlexCube12_DataLink_GetAccountsTransactions = 306,
        BFAB_FlexCube12_DataLink_GetBlockedTransactions = 307,
        BFAB_FlexCube12_DataLink_GetBanksLatestRates = 308,
        BFAB_FlexCube_WS_StopChequePayment = 309,
        BFAB_FlexCube_WS_GetChequeStatus = 310,
        BFAB_FlexCube_WS_FT_CreateContract = 311,
        BFAB_FlexCube12_DataLink_GetCurrentAccountsBF = 312,
        BFAB_FlexCube12_DataLink_GetAccountsSinatories = 313,
        BFAB_FlexCube12_DataLink_GetBlockedTransactionsDateRangeBF = 314,
        BFAB_FlexCube12_DataLink_GetAccountTransactionsByDateRange = 315,
        BFAB_FlexCube12_DataLink_GetSummaryOfAccountsBF = 316,
        BFAB_FlexCube12_DataLink_GetAccountTransactionsByTransactionIdAndDateRange = 317,
        BFAB_FlexCube12_DataLink_GetTransactionStatusByUserRefIdsAndTransactionIds = 318,
        BFAB_FlexCube12_DataLink_GetDepositInstructionStatus = 319,
        BFAB_FlexCube12_DataLink_GetStandingInstructionStatus = 320,
        BFAB_FlexCube12_DataLink_GetNextTransactionsOnAccount = 321,
        BFAB_FlexCube12_DataLink_GetPIBCustomerDetailsForCustomerNo = 322,
        BFAB_FlexCube12_DataLink_GetDepositAccountDetailsForCustomerNumberAndAccountNumber = 323,
        BFAB_FlexCube12_DataLink_GetDepositAccountTransactionsForCustomerNumberAndAccountNumber = 324,
        BFAB_FlexCube12_DataLink_GetChequesStatusByAccountNumbers = 325,
        BFAB_FlexCube_WS_FT_ReverseContract = 326,
        BFAB_FiMi_WS_GetAccountInformation = 327,
        BFAB_FiMi_WS_GetCardInformation = 328,
        BFAB_FlexCube12_DataLink_GetSummaryOfLoanAccountsForCustomerNumberAndAccountNumberCollection = 329,
        BFAB_FlexCube12_DataLink_GetGuarantorsForCustomerNumber = 330,
        BFAB_FlexCube_WS_Acc_CreateTermDepositCustomerAccount = 331,
        BFAB_FlexCube_WS_Acc_CreateCustomerAccount = 332,
        BFAB_FlexCube12_DataLink_GetDetailsOfTransactionPopupByTransactionId = 333,
        BFAB_FlexCube_WS_DE_CreateDEMultiOffset = 334,
        BFAB_FlexCube12_DataLink_GetPaymentSchedules = 335,
        BFAB_FlexCube12_DataLink_GetLoanAccountDetailsForCustomerNumberAndAccountNumber = 336,
        BFAB_FlexCube12_DataLink_GetOverdrawnAccountDetailsForCustomerNumberAndAccountNumber = 337,
        BFAB_FlexCube12_DataLink_GetOverdrawnAccountTransactionsForCustomerNumberAndAccountNumber = 338,
        BFAB_FlexCube12_DataLink_GetOverdrawnAccountBlkTransactionsForCustomerNumberAndAccountNumber = 339,
        BFAB_FlexCube12_DataLink_GetLoanAccountTransactionsByAccountNumber = 340,
        /// <summary>
        /// The FlexCube8_DataLink twins start at 341. They follow the FlexCube12 order but skip the
        /// WS members, so the offset between twins is not constant: 300 maps to 341, but 302 maps
        /// to 342.
        /// </summary>
        BFAB_FlexCube8_DataLink_GetBeneficiaryNameForAccount = 341,
        BFAB_FlexCube8_DataLink_GetCustomerDetailsForCustomerNo = 342,
        BFAB_FlexCube8_DataLink_GetCustomerCurrentAccountsForCustomerNo = 343,
        BFAB_FlexCube8_DataLink_GetCustomerDepositAccountsForCustomerNo = 344,
        BFAB_FlexCube8_DataLink_GetCustomerLoanAccountsForCustomerNo = 345,
        BFAB_FlexCube8_DataLink_GetAccountsTransactions = 346,
        BFAB_FlexCube8_DataLink_GetBlockedTransactions = 347,
        BFAB_FlexCube8_DataLink_GetBanksLatestRates = 348,
        BFAB_FlexCube8_DataLink_GetCurrentAccountsBF = 349,
        BFAB_FlexCube8_DataLink_GetAccountsSinatories = 350,
        BFAB_FlexCube8_DataLink_GetBlockedTransactionsDateRangeBF = 351,
        BFAB_FlexCube8_DataLink_GetAccountTransactionsByDateRange = 352,
        BFAB_FlexCube8_DataLink_GetSummaryOfAccountsBF = 353,
        BFAB_FlexCube8_DataLink_GetAccountTransactionsByTransactionIdAndDateRange = 354,
        BFAB_FlexCube8_DataLink_GetTransactionStatusByUserRefIdsAndTransactionIds = 355,
        BFAB_FlexCube8_DataLink_GetDepositInstructionStatus = 356,
        BFAB_FlexCube8_DataLink_GetStandingInstructionStatus = 357,
        BFAB_FlexCube8_DataLink_GetNextTransactionsOnAccount = 358,
        BFAB_FlexCube8_DataLink_GetPIBCustomerDetailsForCustomerNo = 359,
        BFAB_FlexCube8_DataLink_GetDepositAccountDetailsForCustomerNumberAndAccountNumber = 360,
        BFAB_FlexCube8_DataLink_GetDepositAccountTransactionsForCustomerNumberAndAccountNumber = 361,
        BFAB_FlexCube8_DataLink_GetChequesStatusByAccountNumbers = 362,
        BFAB_FlexCube8_DataLink_GetSummaryOfLoanAccountsForCustomerNumberAndAccountNumberCollection = 363,
        BFAB_FlexCube8_DataLink_GetGuarantorsForCustomerNumber = 364,
        BFAB_FlexCube8_DataLink_GetDetailsOfTransactionPopupByTransactionId = 365,
        BFAB_FlexCube8_DataLink_GetPaymentSchedules = 366,
        BFAB_FlexCube8_DataLink_GetLoanAccountDetailsForCustomerNumberAndAccountNumber = 367,
        BFAB_FlexCube8_DataLink_GetOverdrawnAccountDetailsForCustomerNumberAndAccountNumber = 368,
        BFAB_FlexCube8_DataLink_GetOverdrawnAccountTransactionsForCustomerNumberAndAccountNumber = 369,
        BFAB_FlexCube8_DataLink_GetOverdrawnAccountBlkTransactionsForCustomerNumberAndAccountNumber = 370,
        BFAB_FlexCube8_DataLink_GetLoanAccountTransactionsByAccountNumber = 371,
        BFAB_FiMi_DataLink_GetCardDetails = 372,
        BFAB_FiMi_DataLink_GetCardTransactionsByDateRange = 373,
        BFAB_FiMi_DataLink_GetCardTransactionDetails = 374,
        BFAB_FlexCube8_DataLink_PostUtilitiesPayment = 375,
        BFAB_FlexCube8_DataLink_GetUtilitiesConsumer = 376,
        BFAB_FiMi_WS_SetCardLimits = 377,
        BFAB_FiMi_WS_SetCardStatus = 378,
        BFAB_FlexCube12_DataLink_GetChequesStatusByAccountNumberAndChequeNumbers = 379,
        BFAB_FlexCube12_DataLink_GetStandingInstructionsByCustomerNumber = 380,
        BFAB_FlexCube12_DataLink_GetOverdraftAccountDetailsForCustomerNumberAndAccountNumber = 381,
        BFAB_FlexCube8_DataLink_GetChequesStatusByAccountNumberAndChequeNumbers = 382,
        BFAB_FlexCube8_DataLink_GetStandingInstructionsByCustomerNumber = 383,
        BFAB_FlexCube8_DataLink_CalculateFDInterestAmount = 384,
        BFAB_FlexCube8_DataLink_CalculateFeeForLocalTransfers = 385,
        BFAB_FlexCube8_DataLink_StopChequesByStartAndEndChequeNumbers = 386,
        BFAB_FlexCube8_DataLink_StopChequesByChequeNumberCollection = 387,
        BFAB_FlexCube8_DataLink_TransferToABABanks = 388,
        BFAB_FlexCube8_DataLink_TransferToOtherCambodiaBanks = 389,
        BFAB_FlexCube8_DataLink_CreateStandingInstruction = 390,
        BFAB_FlexCube8_DataLink_OpenFixedDepositAccount = 391,
        BFAB_FlexCube8_DataLink_TransferToSwiftInternationalBanks = 392,
        BFAB_FlexCube8_DataLink_TransferToMultipleAccounts = 393,
        BFAB_FlexCube12_WS_FT_StandingInstructionCreateContract = 394,
        BFAB_FlexCube8_DataLink_CalculateFeeForInternationalTransfers = 395,
        BFAB_FlexCube8_DataLink_CalculateFeeForUtilities = 396,
        BFAB_FlexCube8_DataLink_GetAdviceDataByTransactionId = 397,
        BFAB_FiMi_DataLink_GetCardsByAccountNumberCollection = 398,
        BFAB_FlexCube8_DataLink_CalculateFeeForPayroll = 399,
        BFAB_FlexCube8_DataLink_CalculateFDTenors = 400,
        BFAB_FlexCube12_WS_FT_StandingInstructionCloseContract = 401,
        BFAB_FlexCube8_DataLink_GetAllLocalBanks = 402,
        BFAB_FlexCube12_DataLink_GetAdviceDataByTransactionId = 403,
        BFAB_FlexCube12_DataLink_CalculateFDTenors = 404,
        BFAB_FlexCube12_DataLink_CalculateFDInterestAmount = 405,
        BFAB_FlexCube8_DataLink_GetOverdraftAccountDetailsForCustomerNumberAndAccountNumber = 406,
        /// <summary>
        /// 407 to 409 are not gaps; LoadSinglePaymentEbicExcel, LoadSinglePaymentTsv and
        /// LoadSinglePaymentIDocXML hold them near the bottom. From here, 410 to 426 continue the
        /// BFAB run.
        /// </summary>
        BFAB_FlexCube8_DataLink_GetBlockedTransactionDetailsById = 410,
        BFAB_FlexCube8_DataLink_GetDateByBranchCode = 411,
        BFAB_FlexCube8_DataLink_GetUnreadMessages = 412,
        BFAB_FlexCube8_DataLink_SetMessagesRead = 413,
        BFAB_FlexCube8_DataLink_RegisterCustomerInCoreBanking = 414,
        BFAB_FlexCube8_DataLink_UnregisterCustomerInCoreBanking = 415,
        BFAB_FlexCube_WS_Vendor_PayGo = 416,
        BFAB_FlexCube8_DataLink_GetAccountTransactionsByDateRangeWithId = 417,
        BFAB_FlexCube12_DataLink_GetBlockedTransactionDetailsById = 418,
        BFAB_FlexCube_WS_Vendor_Direct = 419,
        BFAB_FlexCube8_DataLink_GetAccountStatus = 420,
        BFAB_FlexCube8_DataLink_GetAccountBalance = 421,
        BFAB_FlexCube12_DataLink_GetDateByBranchCode = 422,
        BFAB_FlexCube12_DataLink_GetAllLocalBanks = 423,
        BFAB_FlexCube12_DataLink_GetAccountTransactionsByDateRangeWithId = 424,
        BFAB_FlexCube12_DataLink_GetUnreadMessages = 425,
        BFAB_FlexCube12_DataLink_SetMessagesRead = 426,
        /// <summary>
        /// Bank_ISO20022_Account_Transfers is 428 but is declared before Bank_ISO20022_Bill_Payment
        /// at 427. The other ISO20022 members sit at 430, 510, 511 and 513 further down.
        /// </summary>
        Bank_ISO20022_Account_Transfers = 428,
        Bank_ISO20022_Bill_Payment = 427,
        BFAB_FlexCube8_DataLink_GetBlockedTransactionsByRangeAndId = 431,
        /// <summary>
        /// 3001 is also BFAB_FlexCube_Vendor_Direct_6 further down, so these two names are one
        /// value. The other vendor members, 416 and 419 here and 2004 and 2005 below, keep separate
        /// codes.
        /// </summary>
        BFAB_FlexCube_WS_Vendor_Direct_6 = 3001,
        /// <summary>
        /// 429 is declared after 431, and 430 is Bank_ISO20022_Xml much lower in the list.
        /// </summary>
        BFAB_FlexCube8_DataLink_OpenSavingsAccount = 429,
        BFAB_Swift_GetStatementExport = 432,
        BFAB_FlexCube8_DataLink_CalculateFeeForLocalTransfersFast = 433,
        BFAB_FlexCube8_DataLink_TransferToOtherCambodiaBanksFast = 434,
        /// <summary>
        /// 435, between 434 and this 436, is LoadPayrollFileExcel, which is declared earlier.
        /// </summary>
        BFAB_FlexCube8_DataLink_CalculateFeeForLocalTransfersMultiple = 436,
        BFAB_FlexCube8_DataLink_CalculateFeeForLocalTransfersFastMultiple = 437,
        BFAB_FlexCube12_DataLink_GetAccountNameForBF = 438,
        BFAB_FlexCube8_DataLink_GetAccountBalances = 439,
        BFAB_FlexCube8_DataLink_GetAccountStatementForCustomerNo = 440,
        /// <summary>
        /// The virtual account and batch local bank loads take 441 to 444, and 445 and 446 have no
        /// member.
        /// </summary>
        LoadVirtualAccountFileWithCsv = 441,
        LoadVirtualAccountFileWithExcel = 442,
        LoadBatchLocalBanksWithCsv = 443,
        LoadBatchLocalBanksWithExcel = 444,
        BFAB_FlexCube8_DataLink_GetExchangeContracts = 447,
        BFAB_FlexCube8_DataLink_ValidateBeneficiary = 448,
        /// <summary>
        /// 500 is declared between 448 and 449, and 450 to 499 have no member at all.
        /// </summary>
        BFAB_FlexCube8_DataLink_SyncLocalAndOverseasBankBranch = 500,
        BFAB_FlexCube8_DataLink_BatchlocalApproveBeneficiary = 449,
        BFAB_FlexCube8_DataLink_ToGetFeesForBatchTransfers = 501,
        BFAB_FlexCube8_DataLink_prregisterdrcradv = 502,
        /// <summary>
        /// 53 to 57 fill the gap left between LoadTreasuryAccount and LoadHolidayCalendar near the
        /// top.
        /// </summary>
        LoadSinglePaymentCsv = 53,
        LoadSinglePaymentIDocDbf = 54,
        LoadDomesticBeneficiary = 55,
        LoadInternationalPaymentEbicDbf = 56,
        LoadInternationalPaymentIDocDbf = 57,
        /// <summary>
        /// These three Excel loads reuse 141, 142 and 143 from
        /// BFEX_Absolut_PostReplenishDepositFromFT, BFEX_Absolut_GetEmployeeList and
        /// BFEX_FacturaMD_Status. Each pair is one value, so a switch can carry only one case label
        /// per pair.
        /// </summary>
        LoadSinglePaymentIDocExcel = 141,
        LoadInternationalPaymentEbicExcel = 142,
        LoadInternationalPaymentIDocExcel = 143,
        LoadSinglePaymentEbicExcel = 407,
        LoadSinglePaymentTsv = 408,
        LoadSinglePaymentIDocXML = 409,
        /// <summary>
        /// The vendor members take 2004 and 2005, then 3001 to 3003. 3001 duplicates
        /// BFAB_FlexCube_WS_Vendor_Direct_6 above.
        /// </summary>
        BFAB_FlexCube_Vendor_PayGo = 2004,
        BFAB_FlexCube_Vendor_Direct = 2005,
        BFAB_FlexCube_Vendor_Direct_6 = 3001,
        BFAB_FlexCube_Vendor_Direct_122 = 3002,
        BFAB_FlexCube_Vendor_Direct_42 = 3003,
        /// <summary>
        /// 2100 to 2110 form one run across the CDM, VA and BanJi members. The Xero members
        /// continue from 2111 at the end, and 2128 is held by BFAB_Send_H2H_Pain002_Notification.
        /// </summary>
        BFAB_CDM_Check_Payment = 2100,
        BFAB_CDM_Send_Payment = 2101,
        BFAB_CDM_Check_Status = 2102,
        BFAB_VA_GetCIFForCompany = 2103,
        BFAB_VA_GetVirtualAccountForAccountNumber = 2104,
        BFAB_VA_GetVirtualAccountDetailsAndTransactions = 2105,
        BFAB_VA_CreateNewVirtualAccount = 2106,
        BFAB_VA_ModifyVirtualAccount = 2107,
        BFAB_VA_CloseVirtualAccount = 2108,
        BFAB_VA_SetStatusForVirtualAccount = 2109,
        /// <summary>
        /// A second VA run holds 3101 to 3114, starting just above the vendor codes 3001 to 3003.
        /// </summary>
        BFAB_VA_CreateEditChargeCode = 3101,
        BFAB_VA_GetChargeCodeList = 3102,
        BFAB_VA_GetChargeCodeDetails = 3103,
        BFAB_VA_SetChargeCodeAndChargingDetailsForCustomer = 3104,
        BFAB_VA_GetChargeCodeAndChargingDetailsForCustomer = 3105,
        BFAB_VA_GetVAFeeReport = 3106,
        BFAB_VA_GetVAReport = 3107,
        BFAB_VA_GetVAListing = 3108,
        BFAB_VA_GetVADetails = 3109,
        BFAB_VA_UnsubscribeCustomerOrAccount = 3110,
        BFAB_VA_SetRetryCount = 3111,
        BFAB_VA_GetRetryCount = 3112,
        BFAB_VA_Allchgdetails = 3113,
        BFAB_VA_Deactivate = 3114,
        BFAB_BanJi_GetCustomerDetailForBanJiId = 2110,
        /// <summary>
        /// 503 to 505 extend the 500s BFAB codes. 509 to 513 are used at the end of the list, which
        /// leaves 506 to 508 and 512 unassigned.
        /// </summary>
        BFAB_FlexCube8_DataLink_GetAdviseListing = 503,
        BFAB_FlexCube8_DataLink_SyncAdviseCompleted = 504,
        BFAB_FlexCube8_DataLink_ToGetErrorCodeListForNewPayroll = 505,
        /// <summary>
        /// The BFCN_Per members run from 2201 to 2224. The first eighteen have BFCN_Cor
        /// counterparts exactly 100 higher with the same suffix, from GetCif (2201 and 2301)
        /// through StandingOrderList (2218 and 2318). 2219 to 2224 have no BFCN_Cor counterpart.
        /// </summary>
        BFCN_Per_GetCif = 2201,
        BFCN_Per_GetAccountByCif = 2202,
        BFCN_Per_AcStatement = 2203,
        BFCN_Per_ExecuteTransaction = 2204,
        BFCN_Per_GetAccount = 2205,
        BFCN_Per_GetAccountTransactionDetail = 2206,
        BFCN_Per_GetAccounts = 2207,
        BFCN_Per_GetDepositRate = 2208,
        BFCN_Per_ExecuteFDOpen = 2209,
        BFCN_Per_CurrencyConversion = 2210,
        BFCN_Per_FDInquiry = 2211,
        BFCN_Per_FDClosed = 2212,
        BFCN_Per_LoanInquiry = 2213,
        BFCN_Per_GetLoanSchedule = 2214,
        BFCN_Per_GetFDIntAmtPreClose = 2215,
        BFCN_Per_StandingOrder = 2216,
        BFCN_Per_StandingOrderCancel = 2217,
        BFCN_Per_StandingOrderList = 2218,
        BFCN_Per_GetSummaryDetailsForFDOpen = 2219,
        BFCN_Per_MicroSite = 2220,
        BFCN_Per_ACOpen = 2221,
        BFCN_Per_LoanRequest = 2222,
        BFCN_Per_GetTxnTimeOut = 2223,
        BFCN_Per_GetCifByAccount = 2224,
        BFCN_Cor_GetCif = 2301,
        BFCN_Cor_GetAccountByCif = 2302,
        BFCN_Cor_AcStatement = 2303,
        BFCN_Cor_ExecuteTransaction = 2304,
        BFCN_Cor_GetAccount = 2305,
        BFCN_Cor_GetAccountTransactionDetail = 2306,
        BFCN_Cor_GetAccounts = 2307,
        BFCN_Cor_GetDepositRate = 2308,
        BFCN_Cor_ExecuteFDOpen = 2309,
        BFCN_Cor_CurrencyConversion = 2310,
        BFCN_Cor_FDInquiry = 2311,
        BFCN_Cor_FDClosed = 2312,
        BFCN_Cor_LoanInquiry = 2313,
        BFCN_Cor_GetLoanSchedule = 2314,
        BFCN_Cor_GetFDIntAmtPreClose = 2315,
        BFCN_Cor_StandingOrder = 2316,
        BFCN_Cor_StandingOrderCancel = 2317,
        BFCN_Cor_StandingOrderList = 2318,
        BFCN_BP_BillInfo = 2401,
        BFCN_BP_CustomerBills = 2402,
        BFCN_BP_UpdateBill = 2403,
        BFCN_BP_UpdateBillSettlement = 2404,
        /// <summary>
        /// 2501 to 2507 and 2509 are taken, and 2508 has no member.
        /// </summary>
        BFCN_SendSMS = 2501,
        BFCN_GetExchangeRates = 2502,
        BFCN_SendEmail = 2503,
        BFCN_Register = 2504,
        BFCN_GetSystemDate = 2505,
        BFCN_GetBatchExchange = 2506,
        BFCN_ValidateInfo = 2507,
        BFCN_AccountValidate = 2509,
        /// <summary>
        /// The Axiom codes 2701 and 2702 are declared before the EWallet codes 2601 and 2602,
        /// another place where value order and source order differ.
        /// </summary>
        BFCN_Axiom_SendOTP = 2701,
        BFCN_Axiom_VerifyOTP = 2702,
        BFCN_EWallet = 2601,
        BFCN_EValidation = 2602,
        BFCN_Topup = 2801,
        BFCN_BP_BillInfoAmt = 2802,
        BFCN_Innov8Tif_CentralizeOkayId = 2803,
        BFCN_Innov8Tif_CentralizeOkayFace = 2804,
        /// <summary>
        /// The BFBR codes run from 2900 to 2947, and 2939 is unused.
        /// </summary>
        BFBR_AuthenticationApi = 2900,
        BFBR_GetCustomerDetails = 2901,
        BFBR_GetAccountDetails = 2902,
        BFBR_FindAccountDetailsByCustomerId = 2903,
        BFBR_CreateTransferOwnAccounts = 2904,
        BFBR_GetAccountTransactionsByBranchIdAccountNumber = 2905,
        BFBR_GetLoanSummaryByCustomerId = 2906,
        BFBR_GetBankDetails = 2907,
        BFBR_GetCustomerBills = 2908,
        BFBR_GetCustomerBillsInfo = 2909,
        BFBR_PayBills = 2910,
        BFBR_CreateTransferOwnAccounts_SI = 2911,
        BFBR_LoadCheques = 2912,
        BFBR_CreateTransferSameBank = 2913,
        BFBR_ValidateBeneficiary = 2914,
        BFBR_CreateTransferLocalBank = 2915,
        BFBR_GetExchangeRates = 2916,
        BFBR_CreateTransferInternationalBank = 2917,
        BFBR_Logout = 2918,
        BFBR_RunningBalance = 2919,
        BFBR_GetCoreSystemDate = 2920,
        BFBR_CheckTransferStatus = 2921,
        BFBR_GetAccountTransactionsByAccountNumberCollection = 2922,
        BFBR_GetBlockedTransactionsByAccountNumber = 2923,
        BFBR_RequestNewLoan = 2924,
        BFBR_GetLoanSchedulesByAccountNumber = 2925,
        BFBR_GetFXDeals = 2926,
        BFBR_GetBatchExchangeRates = 2927,
        BFBR_RequestChequeBook = 2928,
        BFBR_BulkTransferInitiate = 2929,
        BFBR_GetFXRateForTransaction = 2930,
        BFBR_BulkTransferVerify = 2931,
        BFBR_GetCreditLineFacilityByCustomerId = 2932,
        BFBR_CreateNewLoan = 2933,
        BFBR_ContractAmend = 2934,
        BFBR_ContractCancel = 2935,
        BFBR_BulkTransferStatus = 2936,
        BFBR_LoadChequesByAccount = 2937,
        BFBR_GetFXDealsLinkage = 2938,
        BFBR_GetExternalAccountDetails = 2940,
        BFBR_InitiatePayment = 2941,
        BFBR_ValidatePayment = 2942,
        BFBR_CreateLoanSettlement = 2943,
        BFBR_BulkTransferStatusForInternational = 2944,
        BFBR_BulkTransferInitiateForInternational = 2945,
        BFBR_BulkTransferVerifyForInternational = 2946,
        BFBR_GetAccountStatementByAccountNumberCollection = 2947,
        /// <summary>
        /// LoadMT940AccountStatement takes 2949 and is declared ahead of 2948.
        /// </summary>
        LoadMT940AccountStatement = 2949,
        BFBR_GetAccountTransactionsByAccountNumberForXero = 2948,
        LC_FCWS_QueryContract = 3900,
        BFBR_LC_FCWS_QueryContractList = 3901,
        LC_FCWS_CreateContract = 3902,
        LC_FCWS_CreateGuarantee = 3903,
        LC_FCWS_QueryGuarantee = 3904,
        /// <summary>
        /// 4001 to 4003 and 4010 to 4012 are taken, and 4004 to 4009 have no member.
        /// </summary>
        BFBR_SendSMS = 4001,
        BFBR_PublishMessageByBS_MAIL = 4002,
        BFBR_PublishMessageByBS_SMS = 4003,
        BFBR_UploadDocument = 4010,
        BFBR_GetDocument = 4011,
        BFBR_SearchDocuments = 4012,
        BFAB_Send_H2H_Pain002_Notification = 2128,
        /// <summary>
        /// 430 and 513 hold the Xml members. The Version02 members take 510 and 511, separate from
        /// the earlier 428 and 427, so each version is its own value.
        /// </summary>
        Bank_ISO20022_Xml = 430,
        Bank_ISO20022_Xml_MessageID = 513,
        Bank_ISO20022_Account_Transfers_Version02 = 510,
        Bank_ISO20022_Bill_Payment_Version02 = 511,
        /// <summary>
        /// 4900 and 4901 are followed by 4905 and then 4903, leaving 4902 and 4904 unused.
        /// </summary>
        BFBR_OpenShiftAuthenticationApi = 4900,
        BFBR_OpenShiftAuthenticationApiForNonSession = 4901,
        LoadBatchInternationalBanksWithExcel = 4905,
        LoadBatchInternationalBanksWithCsv = 4903,
        /// <summary>
        /// The Xero members take 2111 to 2120 except 2117, plus 2141 for
        /// BFAB_Xero_GetFeedConnectionsById.
        /// </summary>
        BFAB_Xero_GetAccessToken = 2111,
        BFAB_Xero_RefreshToken = 2112,
        BFAB_Xero_GetConnections = 2113,
        BFAB_Xero_GetAccounts = 2114,
        BFAB_Xero_GetFeedConnections = 2115,
        BFAB_Xero_CreateFeedConnection = 2116,
        BFAB_Xero_PostStatements = 2118,
        BFAB_Xero_DeleteConnection = 2119,
        BFAB_Xero_DeleteFeedConnection = 2120,
        BFAB_Xero_GetFeedConnectionsById = 2141,
        /// <summary>
        /// This is the last member, at 509. A member appended after it without an explicit value
        /// would get 510, which already belongs to Bank_ISO20022_Account_Transfers_Version02, so
        /// any new member needs its own explicit unused number.
        /// </summary>
        BFAB_FlexCube8_DataLink_GetXeroTransactionsDetails = 509,
    }
}
