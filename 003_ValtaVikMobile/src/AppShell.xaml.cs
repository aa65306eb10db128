using LorvaVel.Corporate;
using LorvaVel.Corporate.Views;
using Corporate = LorvaVel.Corporate;
using Views = LorvaVel.Corporate.Views;

namespace ValtaVik.Mobile
{
    public partial class AppShell : Shell
    {
        /// <summary>
        /// Builds the shell from XAML, then registers the pushable routes. The shell itself has no
        /// flyout or navigation bar, so these routes are how pages are reached.
        /// </summary>
        public AppShell()
        {
            // This must run first so the single ShellContent from XAML exists before anything else
            // touches the shell.
            InitializeComponent();
            // Routing.RegisterRoute stores routes in a static table shared by the whole process,
            // not on this shell instance. Each route only needs to be registered before the first
            // navigation that uses it.
            RegisterRoutes();
            // The XAML also hides the bar. Setting it here as well keeps the bar hidden on the
            // shell even if the XAML attribute is removed.
            Shell.SetNavBarIsVisible(this, false);
        }
        /// <summary>
        /// Maps each route name to a page type. Navigation code passes these exact strings to
        /// Shell.GoToAsync, and matching is case-sensitive, so renaming a route string breaks every
        /// caller that uses the old name. The names are bare, not paths, so each one must stay
        /// unique across the app no matter which feature folder the page lives in. Each navigation
        /// creates a new instance of the mapped type, so these pages need a constructor Shell can
        /// call.
        /// </summary>
        void RegisterRoutes()
        {
            // Types come from two namespace roots, aliased here as Views and Corporate. Pick the
            // alias that matches the page's actual namespace, because same-named folders exist
            // under both.
            Routing.RegisterRoute("CustomDialogBox", typeof(Views.DialogBox.CustomDialogBox));
            Routing.RegisterRoute("Personalization", typeof(Views.Personalization.Personalization));
            Routing.RegisterRoute("PinVerification", typeof(Views.PinPad.PinVerification));
            // This type is also the root ShellContent in XAML. Registering it as a route lets it
            // be pushed again as a fresh page on top of the stack.
            Routing.RegisterRoute("EmptyPageToStart", typeof(Corporate.Views.EmptyPageToStart));
            Routing.RegisterRoute("More", typeof(More));
            Routing.RegisterRoute("App", typeof(App));
            Routing.RegisterRoute("LeftDrawer", typeof(LeftDrawer));
            Routing.RegisterRoute("LeftDrawer", typeof(LeftDrawer));
            Routing.RegisterRoute("BlockedTransactionDetails", typeof(Corporate.Account.BlockedTransactionDetails));
            Routing.RegisterRoute("BlockedTransactions", typeof(Corporate.Account.BlockedTransactions));
            Routing.RegisterRoute("TransactionDetails", typeof(Corporate.Account.TransactionDetails));
            Routing.RegisterRoute("AuthorizationList", typeof(Corporate.Authorization.AuthorizationList));
            Routing.RegisterRoute("InstructionAuthorisationHistory", typeof(Corporate.Authorization.InstructionAuthorisationHistory));
            Routing.RegisterRoute("InstructionSummary", typeof(Corporate.Authorization.InstructionSummary));
            Routing.RegisterRoute("MaintainAuthorization", typeof(Corporate.Authorization.MaintainAuthorization));
            Routing.RegisterRoute("AccountBalanceIn", typeof(Views.Account.AccountBalanceIn));
            Routing.RegisterRoute("AccountDetails", typeof(Views.Account.AccountDetails));
            Routing.RegisterRoute("AccountSummary", typeof(Views.Account.AccountSummary));
            // The Account pages are split between Views.Account and Corporate.Account. The alias
            // chosen here must match the namespace each page really sits in.
            Routing.RegisterRoute("HiddenAccounts", typeof(Views.Account.HiddenAccounts));
            Routing.RegisterRoute("ByAccountCID", typeof(Views.Activate.ByAccountCID));
            Routing.RegisterRoute("VerifyAccount", typeof(Views.Activate.VerifyAccount));
            Routing.RegisterRoute("VerifyContact", typeof(Views.Activate.VerifyContact));
            Routing.RegisterRoute("VerifyPhone", typeof(Views.Activate.VerifyPhone));
            Routing.RegisterRoute("BillPaymentFPSchedule", typeof(Views.BillPayment.BillPaymentFPSchedule));
            Routing.RegisterRoute("BillPaymentView", typeof(Corporate.BillPayment.BillPaymentView));
            Routing.RegisterRoute("RequestChequeBookView", typeof(Corporate.Cheque.RequestChequeBookView));
            Routing.RegisterRoute("PayrollView", typeof(Corporate.Payroll.PayrollView));
            Routing.RegisterRoute("BillPaymentList", typeof(Views.BillPayment.BillPaymentList));
            Routing.RegisterRoute("BillPaymentMerchantInfo", typeof(Views.BillPayment.BillPaymentMerchantInfo));
            Routing.RegisterRoute("BillPaymentMerchantList", typeof(Views.BillPayment.BillPaymentMerchantList));
            Routing.RegisterRoute("PhysicalCard", typeof(Views.Cards.PhysicalCard));
            Routing.RegisterRoute("PhysicalCardSettings", typeof(Views.Cards.PhysicalCardSettings));
            Routing.RegisterRoute("VirtualCardSettings", typeof(Views.Cards.VirtualCardSettings));
            Routing.RegisterRoute("DepositList", typeof(Corporate.DepositAccount.DepositList));
            Routing.RegisterRoute("OpenDeposit", typeof(Views.DepositAccount.OpenDeposit));
            Routing.RegisterRoute("EWalletInput", typeof(Corporate.EWallet.EWalletInput));
            Routing.RegisterRoute("EWalletReview", typeof(Corporate.EWallet.EWalletReview));
            Routing.RegisterRoute("EWalletSuccess", typeof(Corporate.EWallet.EWalletSuccess));
            Routing.RegisterRoute("EWalletSecretQuestion", typeof(Corporate.EWallet.EWalletSecretQuestion));
            Routing.RegisterRoute("BeneficiaryList", typeof(Corporate.Favorites.BeneficiaryList));
            Routing.RegisterRoute("BeneficiaryView", typeof(Corporate.Favorites.BeneficiaryView));
            Routing.RegisterRoute("FavoritesList", typeof(Views.Favorites.FavoritesList));
            Routing.RegisterRoute("NewBeneficiary", typeof(Corporate.Favorites.NewBeneficiary));
            Routing.RegisterRoute("NewFavourite", typeof(Views.Favorites.NewFavourite));
            Routing.RegisterRoute("PaymentTemplate", typeof(Corporate.Favorites.PaymentTemplate));
            Routing.RegisterRoute("RenameTemplate", typeof(Corporate.Favorites.RenameTemplate));
            Routing.RegisterRoute("FixedDeposit", typeof(Views.FixedDeposit.FixedDeposit));
            Routing.RegisterRoute("FixedDepositNew", typeof(Views.FixedDeposit.FixedDepositNew));
            Routing.RegisterRoute("FixedDepositOperations", typeof(Views.FixedDeposit.FixedDepositOperations));
            Routing.RegisterRoute("FDMatured", typeof(Views.FixedDeposit.FDMatured));
            Routing.RegisterRoute("FDNewForm01", typeof(Views.FixedDeposit.FDNewForm01));
            Routing.RegisterRoute("DepositedPopup", typeof(Views.UserControls.DepositedPopup));
            Routing.RegisterRoute("FDOnGoing", typeof(Views.FixedDeposit.FDOnGoing));
            Routing.RegisterRoute("FDSavingsNew", typeof(Views.FixedDepositSavings.FDSavingsNew));
            Routing.RegisterRoute("FAQ", typeof(Views.Help.FAQ));
            Routing.RegisterRoute("Help", typeof(Views.Help.Help));
            Routing.RegisterRoute("ApplyForLoanView", typeof(Corporate.Loan.ApplyForLoanView));
            Routing.RegisterRoute("Home", typeof(Views.Home.Home));
            Routing.RegisterRoute("HomeGuest", typeof(Views.Home.HomeGuest));
            Routing.RegisterRoute("HomeNew", typeof(Views.Home.HomeNew));
            Routing.RegisterRoute("LoanForm01", typeof(Views.Loan.LoanForm01));
            Routing.RegisterRoute("LoanForm02", typeof(Views.Loan.LoanForm02));
            Routing.RegisterRoute("LoanSummary", typeof(Corporate.Loan.LoanSummary));
            Routing.RegisterRoute("LoanTransactions", typeof(Corporate.Loan.LoanTransactions));
            Routing.RegisterRoute("Login", typeof(Views.Login.Login));
            Routing.RegisterRoute("ReadFromImage", typeof(Views.OCR.ReadFromImage));
            Routing.RegisterRoute("OverdraftAccountView", typeof(Corporate.OverDraftAccount.OverdraftAccountView));
            Routing.RegisterRoute("Promotion", typeof(Views.Promotions.Promotion));
            Routing.RegisterRoute("PromotionDetails", typeof(Views.Promotions.PromotionDetails));
            Routing.RegisterRoute("LoanSchedule", typeof(Corporate.Loan.LoanSchedule));
            Routing.RegisterRoute("Notifications", typeof(Views.Notifications.Notifications));
            Routing.RegisterRoute("HomeNew", typeof(Views.Home.HomeNew));
            Routing.RegisterRoute("ReviewLoan", typeof(Views.Loan.ReviewLoan));
            Routing.RegisterRoute("ExchangeRate", typeof(Views.Rates.ExchangeRate));
            Routing.RegisterRoute("BranchQueueRequestView", typeof(Corporate.QueueRequest.BranchQueueRequestView));
            Routing.RegisterRoute("BranchQueueRequestReview", typeof(Corporate.QueueRequest.BranchQueueRequestReview));
            Routing.RegisterRoute("BranchQueueRequest", typeof(Corporate.QueueRequest.BranchQueueRequest));
            Routing.RegisterRoute("ExchangeRateNew", typeof(Corporate.Rates.ExchangeRateNew));
            Routing.RegisterRoute("FixedDepositInterestRate", typeof(Views.Rates.FixedDepositInterestRate));
            Routing.RegisterRoute("DevicePhone", typeof(Corporate.SecurityTips.DevicePhone));
            Routing.RegisterRoute("Schedule", typeof(Corporate.Schedule.Schedule));
            Routing.RegisterRoute("LogOff", typeof(Corporate.SecurityTips.LogOff));
            Routing.RegisterRoute("PasswordPIN", typeof(Corporate.SecurityTips.PasswordPIN));
            Routing.RegisterRoute("SecurityTipsList", typeof(Corporate.SecurityTips.SecurityTipsList));
            Routing.RegisterRoute("ChequeBookRequest", typeof(Corporate.ServiceRequest.ChequeBook.ChequeBookRequest));
            Routing.RegisterRoute("MaintainServiceList", typeof(Corporate.ServiceRequest.MaintainServiceList));
            Routing.RegisterRoute("ServiceRequest", typeof(Views.ServiceRequest.ServiceRequest));
            // This type sits one folder deeper than the other settings pages, under
            // Setting.SettingList.
            Routing.RegisterRoute("Languages", typeof(Views.Setting.SettingList.Languages));
            Routing.RegisterRoute("ChangePassword", typeof(Corporate.Setting.ChangePassword));
            Routing.RegisterRoute("ContactDetails", typeof(Corporate.Setting.ContactDetails));
            Routing.RegisterRoute("Settings", typeof(Views.Setting.Settings));
            Routing.RegisterRoute("SettingsSignedOut", typeof(Views.Setting.SettingsSignedOut));
            Routing.RegisterRoute("TermsAndConditionInstantAccount", typeof(Corporate.TermsAndConditions.TermsAndConditionInstantAccount));
            Routing.RegisterRoute("TermsAndConditions", typeof(Views.TermsAndConditions.TermsAndConditions));
            Routing.RegisterRoute("TopUp01", typeof(Views.TopUp.TopUp01));
            Routing.RegisterRoute("TopUpReview", typeof(Views.TopUp.TopUpReview));
            Routing.RegisterRoute("TopUpList", typeof(Views.TopUp.TopUpList));
            Routing.RegisterRoute("TopUpOther", typeof(Views.TopUp.TopUpOther));
            // The route name is the page's class name, not its folder path. Pages in nested
            // folders such as Transfer.BakongTransfer are still reached by the short name alone.
            Routing.RegisterRoute("BakongTransfer", typeof(Views.Transfer.BakongTransfer.BakongTransfer));
            Routing.RegisterRoute("BakongTransferDestination", typeof(Views.Transfer.BakongTransfer.BakongTransferDestination));
            Routing.RegisterRoute("BetweenYourAccountsReview", typeof(Views.Transfer.BetweenYourAccount.BetweenYourAccountsReview));
            Routing.RegisterRoute("TransferBetweenYourAccount", typeof(Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount));
            Routing.RegisterRoute("BakongTransferReview", typeof(Views.Transfer.BakongTransfer.BakongTransferReview));
            Routing.RegisterRoute("InternationalTransferReview", typeof(Views.Transfer.Transfer_Overseas.InternationalTransferReview));
            Routing.RegisterRoute("InterAccountTransferView", typeof(Corporate.Transfer.BetweenYourAccount.InterAccountTransferView));
            Routing.RegisterRoute("DomesticPaymentBulkView", typeof(Views.Transfer.DomesticPaymentBulk.DomesticPaymentBulkView));
            Routing.RegisterRoute("InternationalTransfer", typeof(Views.Transfer.Transfer_Overseas.InternationalTransfer));
            Routing.RegisterRoute("InternationalPaymentBulkView", typeof(Views.Transfer.InternationalPaymentBulk.InternationalPaymentBulkView));
            Routing.RegisterRoute("TransferOversea01", typeof(Views.Transfer.Transfer_Overseas.TransferOversea01));
            Routing.RegisterRoute("TransferOversea03", typeof(Views.Transfer.Transfer_Overseas.TransferOversea03));
            Routing.RegisterRoute("TransferOverseas", typeof(Views.Transfer.Transfer_Overseas.TransferOverseas));
            // The overseas review the tree holds is InternationalTransferReview.
            Routing.RegisterRoute("TransferOverseasReview", typeof(Views.Transfer.Transfer_Overseas.InternationalTransferReview));
            Routing.RegisterRoute("TransferOverseasView", typeof(Corporate.Transfer.Transfer_Overseas.TransferOverseasView));
            Routing.RegisterRoute("TransferDomesticBank", typeof(Views.Transfer.TransferDomesticBank.TransferDomesticBank));
            Routing.RegisterRoute("TransferDomesticBankReview", typeof(Views.Transfer.TransferDomesticBank.TransferDomesticBankReview));
            Routing.RegisterRoute("TransferLocalBankReview", typeof(Views.Transfer.TransferDomestic.TransferLocalBankReview));
            Routing.RegisterRoute("OrderDetails", typeof(Views.Transfer.TransferStandingOrder.OrderDetails));
            Routing.RegisterRoute("TransferDomesticView", typeof(Corporate.Transfer.TransferDomesticBank.TransferDomesticView));
            Routing.RegisterRoute("TransferLocalBank", typeof(Views.Transfer.TransferDomesticBank.TransferLocalBank));
            // This review page lives under TransferDomestic, not TransferDomesticBank like the
            // pages registered just above it.
            Routing.RegisterRoute("StandingOrder", typeof(Views.Transfer.TransferStandingOrder.StandingOrder));
            #if STANDINGORDER_CABTRANSFER_OTHER_APP // another app's code, out of the build (README): StandingOrder_CABTransfer
            Routing.RegisterRoute("StandingOrder_CABTransfer", typeof(Corporate.Transfer.TransferStandingOrder.StandingOrder_CABTransfer));
            #endif
            Routing.RegisterRoute("TransferStandingOrder", typeof(Views.Transfer.TransferStandingOrder.TransferStandingOrder));
            Routing.RegisterRoute("StandingReview", typeof(Views.Transfer.TransferStandingOrder.StandingReview));
            Routing.RegisterRoute("TransferStandingOrderOptionList", typeof(Views.Transfer.TransferStandingOrder.TransferStandingOrderOptionList));
            Routing.RegisterRoute("TransferToDalnevanView", typeof(Corporate.Transfer.TransferToSeltelixAcc.TransferToDalnevanView));
            // The names "Payment", "Review" and "Completion" are generic. Any other page that
            // later wants the same short name needs a different route string.
            Routing.RegisterRoute("TransferList", typeof(Views.Transfer.TransferList));
            Routing.RegisterRoute("PhillipinesTransfer", typeof(Views.Transfer.PhillipinesTransfer.PhillipinesTransfer));
            Routing.RegisterRoute("PhillipinesTransferReview", typeof(Corporate.Transfer.PhillipinesTransfer.PhillipinesTransferReview));
            Routing.RegisterRoute("PhilippinesCompletionPopup", typeof(Corporate.UserControls.PhilippinesCompletionPopup));
            Routing.RegisterRoute("Payment", typeof(Views.Transfer.TransferToCABAcc.Payment));
            Routing.RegisterRoute("Review", typeof(Views.Transfer.TransferToCABAcc.Review));
            Routing.RegisterRoute("Completion", typeof(Corporate.Transfer.WesternUnionTransactionEnquiry.Completion));
            Routing.RegisterRoute("WesternUnionTransactionEnquiry", typeof(Corporate.Transfer.WesternUnionTransactionEnquiry.WesternUnionTransactionEnquiry));
            Routing.RegisterRoute("ReceiveMoneyWesternUnion", typeof(Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnion));
            Routing.RegisterRoute("ReceiveMoneyWesternUnionReview", typeof(Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnionReview));
            Routing.RegisterRoute("SendMoneyWesternUnion", typeof(Views.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnion));
            Routing.RegisterRoute("SendMoneyWesternUnionReview", typeof(Views.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnionReview));
            Routing.RegisterRoute("WesternUnionCompletionPopup", typeof(Corporate.UserControls.WesternUnionCompletionPopup));
            Routing.RegisterRoute("Wallet", typeof(Views.eWallet.Wallet));
            Routing.RegisterRoute("WalletNumber", typeof(Views.eWallet.WalletNumber));
            Routing.RegisterRoute("WalletPayment", typeof(Views.eWallet.WalletPayment));
            Routing.RegisterRoute("WalletReview", typeof(Views.eWallet.WalletReview));
            Routing.RegisterRoute("OnlineAccountView", typeof(Views.Welcome.OnlineAccountView));
            Routing.RegisterRoute("SelectLanguage", typeof(Corporate.Welcome.SelectLanguage));
            Routing.RegisterRoute("SetupGuide", typeof(Views.Welcome.SetupGuide));
            Routing.RegisterRoute("WelcomeOne", typeof(Views.Welcome.WelcomeOne));
            Routing.RegisterRoute("OnlineAccountView", typeof(Views.Welcome.OnlineAccountView));
            Routing.RegisterRoute("BankFlexModalPopup", typeof(Views.UserControls.BankFlexModalPopup));
            Routing.RegisterRoute("DraraRiaModalPopup", typeof(Views.UserControls.DraraRiaModalPopup));
            Routing.RegisterRoute("BillPaymentReview", typeof(Views.BillPayment.BillPaymentReview));
            Routing.RegisterRoute("DraraRiaModalPopup", typeof(Views.UserControls.DraraRiaModalPopup));
            Routing.RegisterRoute("LoginSwapContract", typeof(Views.Login.LoginSwapContract));
            Routing.RegisterRoute("Locate2", typeof(Views.BranchATM.Locate2));
            Routing.RegisterRoute("BiometricRegistration", typeof(Corporate.BiometricRegistration.BiometricRegistration));
            Routing.RegisterRoute("BiometricRegistrationCompletion", typeof(Corporate.BiometricRegistration.BiometricRegistrationCompletion));
            Routing.RegisterRoute("TestPage", typeof(Views.Login.TestPage.TestPage));
        }
    }
}
