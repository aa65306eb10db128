using Microsoft.Extensions.DependencyInjection;

using LorvaVel.Corporate.Views.Welcome;
using ViewModel=LorvaVel.Corporate.ViewModel;
using Views = LorvaVel.Corporate.Views;
using View = LorvaVel.Corporate;
using BiometricRegistration = LorvaVel.Corporate.BiometricRegistration;

namespace ValtaVik.Mobile.Extensions
{
    /// <summary>
    /// Extension methods that register every page and view model with the MAUI service container,
    /// so they can be resolved through constructor injection or IServiceProvider when a page is
    /// opened.
    /// </summary>
    public static class MauiExtensions
    {
        /// <summary>
        /// Registers pages first and view models second and returns the same collection, so the
        /// call can be chained in the builder setup. Neither order changes resolution: the
        /// container resolves nothing while registrations are being added, so a page can depend on
        /// a view model registered after it.
        /// </summary>
        public static IServiceCollection ConfigureDependencies(this IServiceCollection services)
        {
            InjectPages(services);
            InjectVMs(services);
            return services;
        }
        /// <summary>
        /// Every page is transient, so each resolution builds a new page with new injected
        /// dependencies. No page state carries over between navigations, and anything that must
        /// survive has to live in a longer-lived service. A page that is asked for but not
        /// registered here cannot come from the container, and GetRequiredService throws for it.
        /// </summary>
        private static void InjectPages(IServiceCollection services)
        {
            // Registration order inside this method does not matter for resolution, except that
            // when a type is registered twice, the later registration is the one that a single
            // resolution returns.
            services.AddTransient<View.Views.Login.Login>();
            services.AddTransient<View.Views.DialogBox.CustomDialogBox>();
            services.AddTransient<View.Views.Personalization.Personalization>();

            services.AddTransient<View.Views.PinPad.PinVerification>();
            services.AddTransient<View.Views.EmptyPageToStart>();
            services.AddTransient<View.Views.More>();
            // App is registered as transient here too. Each resolution through the container
            // builds a new App instance, so code that expects one shared App must not resolve it
            // again through this registration.
            services.AddTransient<App>();
            // The drawer is transient, so each request gets its own instance along with its own
            // LeftDrawerViewModel when that is constructor-injected.
            services.AddTransient<View.LeftDrawer>();

            services.AddTransient<View.Account.BlockedTransactionDetails>();
            services.AddTransient<View.Account.BlockedTransactions>();
            services.AddTransient<View.Account.TransactionDetails>();
            services.AddTransient<View.Authorization.AuthorizationList>();
            services.AddTransient<View.Authorization.InstructionAuthorisationHistory>();
            services.AddTransient<View.Authorization.InstructionSummary>();
            services.AddTransient<View.Authorization.MaintainAuthorization>();
            services.AddTransient<View.Views.Account.AccountBalanceIn>();
            services.AddTransient<View.Views.Account.AccountDetails>();
            services.AddTransient<View.Views.Account.AccountSummary>();
            services.AddTransient<View.Views.Account.HiddenAccounts>();

            services.AddTransient<View.Views.Activate.ByAccountCID>();
            services.AddTransient<View.Views.Activate.VerifyAccount>();
            services.AddTransient<View.Views.Activate.VerifyContact>();
            services.AddTransient<View.Views.Activate.VerifyPhone>();


            services.AddTransient<View.Views.BillPayment.BillPaymentFPSchedule>();
            services.AddTransient<View.BillPayment.BillPaymentView>();
            services.AddTransient<View.Cheque.RequestChequeBookView>();
            services.AddTransient<View.Payroll.PayrollView>();
            services.AddTransient<View.Views.BillPayment.BillPaymentList>();
            services.AddTransient<View.Views.BillPayment.BillPaymentMerchantInfo>();
            services.AddTransient<View.Views.BillPayment.BillPaymentMerchantList>();

            services.AddTransient<View.Views.Cards.PhysicalCard>();
            services.AddTransient<View.Views.Cards.PhysicalCardSettings>();
            services.AddTransient<View.Views.Cards.VirtualCardSettings>();

            

            services.AddTransient<View.DepositAccount.DepositList>();
            services.AddTransient<View.Views.DepositAccount.OpenDeposit>();

            services.AddTransient<View.EWallet.EWalletInput>();
            services.AddTransient<View.EWallet.EWalletReview>();
            services.AddTransient<View.EWallet.EWalletSuccess>();
            services.AddTransient<View.EWallet.EWalletSecretQuestion>();

            services.AddTransient<View.Favorites.BeneficiaryList>();
            services.AddTransient<View.Favorites.BeneficiaryView>();
            services.AddTransient<View.Views.Favorites.FavoritesList>();
            services.AddTransient<View.Favorites.NewBeneficiary>();
            services.AddTransient<View.Views.Favorites.NewFavourite>();
            services.AddTransient<View.Favorites.PaymentTemplate>();
            services.AddTransient<View.Favorites.RenameTemplate>();

            services.AddTransient<View.Views.FixedDeposit.FixedDeposit>();
            services.AddTransient<View.Views.FixedDeposit.FixedDepositNew>();
            services.AddTransient<View.Views.FixedDeposit.FixedDepositOperations>();
            services.AddTransient<View.Views.FixedDeposit.FDMatured>();
            services.AddTransient<View.Views.FixedDeposit.FDNewForm01>();
            services.AddTransient<View.Views.UserControls.DepositedPopup>();
            services.AddTransient<ViewModel.BankFlexModalPopup.DepositPopUpViewModel>();
            services.AddTransient<View.Views.FixedDeposit.FDOnGoing>();
            services.AddTransient<View.Views.FixedDepositSavings.FDSavingsNew>();

            services.AddTransient<View.Views.Help.FAQ>();
            services.AddTransient<View.Views.Help.Help>();
            services.AddTransient<View.Loan.ApplyForLoanView>();
            services.AddTransient<View.Views.Home.Home>();
            services.AddTransient<View.Views.Home.HomeGuest>();
            services.AddTransient<View.Views.Home.HomeNew>();
            services.AddTransient<View.Views.Loan.LoanForm01>();
            services.AddTransient<View.Views.Loan.LoanForm02>();
            services.AddTransient<View.Loan.LoanSummary>();
            services.AddTransient<View.Loan.LoanTransactions>();
            services.AddTransient<View.Views.OCR.ReadFromImage>();
            services.AddTransient<View.OverDraftAccount.OverdraftAccountView>();
            services.AddTransient<View.Views.Promotions.Promotion>();
            services.AddTransient<View.Views.Promotions.PromotionDetails>();
            services.AddTransient<View.Loan.LoanSchedule>();
            services.AddTransient<View.Views.Notifications.Notifications>();
            // HomeNew is already registered above, so this adds a second descriptor for the same
            // type. Resolving one instance uses the last registration, and both are transient with
            // no factory, so the result is the same; only an injected IEnumerable of HomeNew would
            // see two entries.
            services.AddTransient<View.Views.Home.HomeNew>();
            services.AddTransient<View.Views.Loan.ReviewLoan>();
            services.AddTransient<View.Views.Rates.ExchangeRate>();
            services.AddTransient<View.QueueRequest.BranchQueueRequestView>();
            services.AddTransient<View.QueueRequest.BranchQueueRequestReview>();
            services.AddTransient<View.QueueRequest.BranchQueueRequest>();
            services.AddTransient<View.Rates.ExchangeRateNew>();
            services.AddTransient<View.Views.Rates.FixedDepositInterestRate>();
            services.AddTransient<View.SecurityTips.DevicePhone>();
            services.AddTransient<View.Schedule.Schedule>();
            services.AddTransient<View.SecurityTips.LogOff>();
            services.AddTransient<View.SecurityTips.PasswordPIN>();
            services.AddTransient<View.SecurityTips.SecurityTipsList>();
            services.AddTransient<View.ServiceRequest.ChequeBook.ChequeBookRequest>();
            services.AddTransient<View.ServiceRequest.MaintainServiceList>();
            services.AddTransient<View.Views.ServiceRequest.ServiceRequest>();
            services.AddTransient<View.Views.Setting.SettingList.Languages>();
            services.AddTransient<View.Setting.ChangePassword>();
            services.AddTransient<View.Setting.ContactDetails>();
            services.AddTransient<View.Views.Setting.Settings>();
            services.AddTransient<View.Views.Setting.SettingsSignedOut>();
            services.AddTransient<View.TermsAndConditions.TermsAndConditionInstantAccount>();
            services.AddTransient<View.Views.TermsAndConditions.TermsAndConditions>();
            services.AddTransient<View.Views.TopUp.TopUp01>();
            services.AddTransient<View.Views.TopUp.TopUpReview>();
            services.AddTransient<View.Views.TopUp.TopUpList>();
            services.AddTransient<View.Views.TopUp.TopUpOther>();

            services.AddTransient<View.Views.Transfer.BakongTransfer.BakongTransfer>();
            services.AddTransient<View.Views.Transfer.BakongTransfer.BakongTransferDestination>();
            services.AddTransient<View.Views.Transfer.BetweenYourAccount.BetweenYourAccountsReview>();
            services.AddTransient<View.Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount>();
            services.AddTransient<View.Views.Transfer.BakongTransfer.BakongTransferReview>();
            services.AddTransient<View.Views.Transfer.Transfer_Overseas.InternationalTransferReview>();
            services.AddTransient<View.Transfer.BetweenYourAccount.InterAccountTransferView>();
            services.AddTransient<View.Views.Transfer.DomesticPaymentBulk.DomesticPaymentBulkView>();
            services.AddTransient<View.Views.Transfer.Transfer_Overseas.InternationalTransfer>();
            services.AddTransient<View.Views.Transfer.InternationalPaymentBulk.InternationalPaymentBulkView>();



            services.AddTransient<View.Views.Transfer.Transfer_Overseas.TransferOversea01>();
            services.AddTransient<View.Views.Transfer.Transfer_Overseas.TransferOversea03>();
            services.AddTransient<View.Views.Transfer.Transfer_Overseas.TransferOverseas>();
            // The route TransferOverseasReview opens InternationalTransferReview (registered above too).
            services.AddTransient<View.Views.Transfer.Transfer_Overseas.InternationalTransferReview>();
            services.AddTransient<View.Transfer.Transfer_Overseas.TransferOverseasView>();
            services.AddTransient<View.Views.Transfer.TransferDomesticBank.TransferDomesticBank>();
            services.AddTransient<View.Views.Transfer.TransferDomesticBank.TransferDomesticBankReview>();
            services.AddTransient<View.Views.Transfer.TransferDomestic.TransferLocalBankReview>();
            services.AddTransient<View.Views.Transfer.TransferStandingOrder.OrderDetails>();
            services.AddTransient<View.Transfer.TransferDomesticBank.TransferDomesticView>();
            services.AddTransient<View.Views.Transfer.TransferDomesticBank.TransferLocalBank>();
            services.AddTransient<View.Views.Transfer.TransferStandingOrder.StandingOrder>();
            #if STANDINGORDER_CABTRANSFER_OTHER_APP // another app's code, out of the build (README): StandingOrder_CABTransfer
            services.AddTransient<View.Transfer.TransferStandingOrder.StandingOrder_CABTransfer>();
            #endif
            services.AddTransient<View.Views.Transfer.TransferStandingOrder.TransferStandingOrder>();
            services.AddTransient<View.Views.Transfer.TransferStandingOrder.StandingReview>();
            services.AddTransient<View.Views.Transfer.TransferStandingOrder.TransferStandingOrderOptionList>();
            services.AddTransient<View.Transfer.TransferToSeltelixAcc.TransferToDalnevanView>();
            services.AddTransient<View.Views.Transfer.TransferList>();
            services.AddTransient<View.Views.Transfer.PhillipinesTransfer.PhillipinesTransfer>();
            services.AddTransient<View.Transfer.PhillipinesTransfer.PhillipinesTransferReview>();
            services.AddTransient<View.UserControls.PhilippinesCompletionPopup>();
            services.AddTransient<View.Views.Transfer.TransferToCABAcc.Review>();
            services.AddTransient<View.Transfer.WesternUnionTransactionEnquiry.Completion>();
            services.AddTransient<View.Transfer.WesternUnionTransactionEnquiry.WesternUnionTransactionEnquiry>();
            services.AddTransient<View.Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnion>();
            services.AddTransient<View.Views.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnionReview>();
            services.AddTransient<View.Views.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnion>();
            services.AddTransient<View.Views.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnionReview>();
            services.AddTransient<View.UserControls.WesternUnionCompletionPopup>();
            services.AddTransient<View.Views.eWallet.Wallet>();
            services.AddTransient<View.Views.eWallet.WalletNumber>();
            services.AddTransient<View.Views.eWallet.WalletPayment>();
            services.AddTransient<View.Views.eWallet.WalletReview>();
            

            services.AddTransient<View.Views.Welcome.OnlineAccountView>();
            services.AddTransient<View.Welcome.SelectLanguage>();
            services.AddTransient<View.Views.Welcome.SetupGuide>();
            services.AddTransient<View.Views.Welcome.WelcomeOne>();
            services.AddTransient<View.Views.UserControls.BankFlexModalPopup>();
            services.AddTransient<View.Views.UserControls.DraraRiaModalPopup>();
            services.AddTransient<View.Views.BillPayment.BillPaymentReview>();
            services.AddTransient<View.Views.Login.LoginSwapContract>();
            services.AddTransient<View.Views.BranchATM.Locate2>();

            services.AddTransient<View.BiometricRegistration.BiometricRegistration>();
            services.AddTransient<View.BiometricRegistration.BiometricRegistrationCompletion>();

            // Registered like any other page, so it can be resolved in any build that calls
            // ConfigureDependencies.
            services.AddTransient<View.Views.Login.TestPage.TestPage>();

            
        }
        /// <summary>
        /// View models are transient as well, so a page that injects its view model gets a new one
        /// each time, and two pages never share a view model through the container. A view model
        /// that is missing here makes constructor injection of any page that needs it fail at
        /// resolution time, not at startup.
        /// </summary>
        private static void InjectVMs(IServiceCollection services)
        {
            services.AddTransient<ViewModel.Login.LoginViewModel>();
            // Personalization has a page and a view model registered in separate methods.
            // Injecting one into the other depends only on both being present when the provider is
            // built, not on their relative position.
            services.AddTransient<ViewModel.Personalization.PersonalizationViewModel>();
            // A Favourite view model registered among the login and PIN entries. It is transient
            // like the rest, so its placement here has no effect on resolution.
            services.AddTransient<ViewModel.Favourite.PinChangeViewModel>();
            services.AddTransient<ViewModel.Pin.PinVerificationViewModel>();
            services.AddTransient<ViewModel.More.MoreViewModel>();
            services.AddTransient<ViewModel.LeftDrawerViewModel>();
            // TestPageViewModel is registered again at the end of this method. The last
            // registration wins for single resolution, and both are plain transient, so the
            // duplicate changes nothing except IEnumerable resolution.
            services.AddTransient<ViewModel.Account.BlockedTransactionsDetailViewModel>();
            services.AddTransient<ViewModel.Account.BlockedTransactionsViewModel>();
            services.AddTransient<ViewModel.Account.TransactionDetailViewModel>();
            services.AddTransient<ViewModel.Authorization.AuthorizationListViewModel>();
            services.AddTransient<ViewModel.Authorization.InstructionAuthorisationHistoryViewModel>();
            services.AddTransient<ViewModel.Authorization.InstructionSUmmaryViewModel>();
            services.AddTransient<ViewModel.Authorization.MaintainAuthorizationViewModel>();
            services.AddTransient<ViewModel.Login.TestPageViewModel>();
            services.AddTransient<ViewModel.Account.AccountBalanceInViewModel>();
            services.AddTransient<ViewModel.Account.AccountDetailsViewModel>();
            services.AddTransient<ViewModel.Account.AccountSummaryViewModel>();
            services.AddTransient<ViewModel.Account.HiddenAccountsViewModel>();
            services.AddTransient<ViewModel.Activate.AccountCIDViewModel>();
            services.AddTransient<ViewModel.Activate.ByCardViewModel>();
            services.AddTransient<ViewModel.Activate.VerifyPhoneNumberViewModel>();
            services.AddTransient<ViewModel.BillPayment.BillPaymentFPScheduleViewModel>();
            services.AddTransient<ViewModel.BillPayment.BillPaymentListViewModel>();


            // The view models registered here do not line up one-to-one with the activation pages
            // above. A page that asks for a view model type that is not registered fails when the
            // page is resolved.


            services.AddTransient<ViewModel.BillPayment.BillPaymentMerchantInfoViewModel>();
            services.AddTransient<ViewModel.BillPayment.BillPaymentMerchantListViewModel>();
            services.AddTransient<ViewModel.BillPayment.BillPaymentViewViewModel>();
            services.AddTransient<ViewModel.ChequeBook.RequestChequeBookViewViewModel>();
            services.AddTransient<ViewModel.Payroll.PayrollViewViewModel>();

            services.AddTransient<ViewModel.Biometric.FingerPrintUnlockViewModel>();

            // The same view model type is registered three times in a row. Each extra call adds
            // one more identical transient descriptor, so a single resolution behaves as if it
            // were registered once, while IEnumerable of PhysicalCardsViewModel yields three
            // instances.
            services.AddTransient<ViewModel.Cards.PhysicalCardsViewModel>();
            services.AddTransient<ViewModel.Cards.PhysicalCardsViewModel>();
            services.AddTransient<ViewModel.Cards.PhysicalCardsViewModel>();

            

            services.AddTransient<ViewModel.FixedDeposit.DepositListViewModel>();

            // OpenDepositViewModel is taken from a different namespace than the DepositAccount
            // pages. Its namespace must stay in step with this line for the type to resolve.
            services.AddTransient<ViewModel.FixedDepositWedding.OpenDepositViewModel>();

            services.AddTransient<ViewModel.EWallet.EWalletViewModel>();
            services.AddTransient<ViewModel.EWallet.EWalletReviewViewModel>();
            services.AddTransient<ViewModel.EWallet.EWalletSecretQuestionViewModal>();
            services.AddTransient<ViewModel.EWallet.EWalletSuccessViewModel>();

            services.AddTransient<ViewModel.Favourite.BeneficiaryListViewModel>();
            services.AddTransient<ViewModel.Favourite.BeneficiaryViewViewModel>();
            // FavoritesListViewModel is registered twice in this group, with the same effect as
            // the other duplicates: no change for single resolution and an extra entry for
            // enumerable resolution.
            services.AddTransient<ViewModel.Favourite.FavoritesListViewModel>();
            services.AddTransient<ViewModel.Favourite.NewBeneficiaryViewModel>();
            services.AddTransient<ViewModel.Favourite.NewFavouriteViewModel>();
            services.AddTransient<ViewModel.Favourite.PaymentTemplateViewModel>();
            services.AddTransient<ViewModel.Favourite.FavoritesListViewModel>();

            services.AddTransient<ViewModel.FixedDeposit.FDMaturedViewModel>();
            services.AddTransient<ViewModel.FixedDeposit.FDNewForm01ViewModel>();
            services.AddTransient<ViewModel.FixedDeposit.FDOnGoingViewModel>();
            services.AddTransient<ViewModel.FixedDeposit.FixedDepositViewModel>();
            services.AddTransient<ViewModel.FixedDeposit.FixedDepositNewViewModel>();
            services.AddTransient<ViewModel.FixedDeposit.FixedDepositOperationsViewModel>();

            services.AddTransient<ViewModel.FixedDepositSavings.FDSavingsNewViewModel>();

            services.AddTransient<ViewModel.Help.FAQViewModel>();
            services.AddTransient<ViewModel.Help.VMHelp>();
            
            services.AddTransient<ViewModel.Home.HomeViewModel>();
            services.AddTransient<ViewModel.Home.HomeGuestViewModel>();
            services.AddTransient<ViewModel.Home.HomeNewViewModel>();

            services.AddTransient<ViewModel.Loan.ApplyForLoanViewViewModel>();
            services.AddTransient<ViewModel.Loan.LoanForm01ViewModel>();
            services.AddTransient<ViewModel.Loan.LoanForm02ViewModel>();
            services.AddTransient<ViewModel.Loan.LoanScheduleViewModel>();
            services.AddTransient<ViewModel.Loan.LoanSummaryViewModel>();
            services.AddTransient<ViewModel.Loan.LoanTransactionsViewModel>();
            services.AddTransient<ViewModel.Loan.ReviewLoanViewModel>();

            services.AddTransient<ViewModel.Notifications.NotificationsViewModel>();
            
            // HomeNewViewModel is registered a second time, matching the duplicate HomeNew page
            // registration.
            services.AddTransient<ViewModel.Home.HomeNewViewModel>();

            services.AddTransient<ViewModel.Account.OverdraftAccountViewModel>();

            services.AddTransient<ViewModel.Promotions.VmPromotion>();
            services.AddTransient<ViewModel.Promotions.VMPromotionDetails>();
            services.AddTransient<ViewModel.QueueRequest.BranchQueueRequestViewViewModel>();
            services.AddTransient<ViewModel.QueueRequest.BranchQueueRequestReviewViewModel>();
            services.AddTransient<ViewModel.QueueRequest.BranchQueueRequestViewModel>();

            services.AddTransient<ViewModel.Rates.ExchangeRateViewModel>();
            services.AddTransient<ViewModel.Rates.FixedDepositInterestRateViewModel>();
            services.AddTransient<ViewModel.SecurityTips.DevicePhoneViewModel>();
            services.AddTransient<ViewModel.securityTips.SecurityTipsListViewModel>();
            services.AddTransient<ViewModel.Setting.LanguagesViewModel>();
            services.AddTransient<ViewModel.Setting.ContactDetailsViewModel>();
            services.AddTransient<ViewModel.Setting.SettingViewModel>();
            services.AddTransient<ViewModel.TermsAndConditions.TermsAndConditionsViewModel>();
            services.AddTransient<ViewModel.Schedule.ScheduleViewModel>();
            services.AddTransient<ViewModel.ServiceRequest.ChequeBook.VMChequeBookRequest>();
            services.AddTransient<ViewModel.Setting.ChangePasswordViewModel>();
            services.AddTransient<ViewModel.TopUp.VMTopUpReview>();

            services.AddTransient<ViewModel.SecurityTips.LogOffViewModel>();
            services.AddTransient<ViewModel.SecurityTips.PasswordPINViewModel>();
            // The lower-case securityTips namespace is a separate C# namespace from SecurityTips,
            // since namespaces are case-sensitive, so this line must keep its exact casing to
            // compile.

            services.AddTransient<ViewModel.ServiceRequest.MaintainRequest.MaintainServiceListViewModel>();
            services.AddTransient<ViewModel.ServiceRequest.ServiceRequestViewModel>();

            
            services.AddTransient<ViewModel.TopUp.VMTopup01>();
            services.AddTransient<ViewModel.TopUp.VMTopUpList>();
            services.AddTransient<ViewModel.TopUp.VMTopupOther>();

            services.AddTransient<ViewModel.Transfer.BakongTransfer.VMBakongTransferBank>();
            services.AddTransient<ViewModel.Transfer.BetweenYourAccountReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.BetweenYourAccountViewModel>();
            services.AddTransient<ViewModel.Transfer.BakongTransfer.VMBakongTransferReview>();
            services.AddTransient<ViewModel.Transfer.TransferOversea.InternationalTransferReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferDomestic.VMTransferDomesticReview>();
            services.AddTransient<ViewModel.Transfer.TransferDomestic.TransferLocalBankReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferStandingOrder.VMOrderDetails>();
            services.AddTransient<ViewModel.Transfer.InterAccountTransferViewViewModel>();
            services.AddTransient<ViewModel.DomesticPaymentBulk.DomesticPaymentBulkViewViewModel>();
            services.AddTransient<ViewModel.Transfer.PhillipinesTransfer.PhillipinesTransferReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.PhillipinesTransfer.PhillipinesCompletionModalPopUpViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferDomestic.TransferDomesticViewViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferDomestic.TransferLocalBankViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferOversea.InternationalTransferViewModel>();
            services.AddTransient<ViewModel.InternationalPaymentBulk.InternationalPaymentBulkViewViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferOversea.TransferOverseasViewViewModel>();
            services.AddTransient<ViewModel.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnionViewModel>();
            services.AddTransient<ViewModel.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnionViewModel>();
            services.AddTransient<ViewModel.Transfer.WesternUnionTransactionEnquiry.WesternUnionCompletionModelPopUpViewModel>();
            services.AddTransient<ViewModel.Transfer.PhillipinesTransfer.PhillipinesTransferViewModel>();
            // Transfer view models are grouped by namespace rather than by page order, so some
            // have no page registered in InjectPages. A registration without a matching page is
            // still valid and only costs a descriptor.




            services.AddTransient<ViewModel.Transfer.TransferOversea.TransferOversea01ViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferOversea.TranferOverseas03ViewModel>();

            services.AddTransient<ViewModel.Transfer.ReceiveMoneyWesternUnion.ReceiveMoneyWesternUnionReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.SendMoneyWesternUnion.SendMoneyWesternUnionReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferDomestic.VMTransferDomesticBank>();

            services.AddTransient<ViewModel.Transfer.TransferStandingOrder.VMStandingOrder>();
            services.AddTransient<ViewModel.Transfer.TransferStandingOrder.VMStandingOrder_CABTransfer>();
            services.AddTransient<ViewModel.Transfer.TransferListViewModel>();
            services.AddTransient<ViewModel.TransferToCABAcc.TransferToCABAccPaymentViewModel>();
            services.AddTransient<ViewModel.TransferToCABAcc.TransferToCABAccReviewViewModel>();
            services.AddTransient<ViewModel.Transfer.WesternUnionTransactionEnquiry.CompletionViewModel>();
            services.AddTransient<ViewModel.Transfer.WesternUnionTransactionEnquiry.WesternUnionTransactionEnquiryViewModel>();
            services.AddTransient<ViewModel.Transfer.TransferStandingOrder.VMTransferStandingOrder>();
            services.AddTransient<ViewModel.Transfer.TransferStandingOrder.VMStandingReview>();

            services.AddTransient<ViewModel.Transfer.TransferToSeltelixAcc.TransferToDalnevanViewViewModel>();

            // eWallet view models use the lower-case eWallet namespace, which is a separate C#
            // namespace from the EWallet group registered earlier.
            services.AddTransient<ViewModel.eWallet.MWalletViewModel>();
            services.AddTransient<ViewModel.eWallet.VMWalletNumber>();
            // The page it is handed to sets its ContentPage; navigation falls back to the shell's.
            services.AddTransient(_ => new ViewModel.eWallet.VMWalletPayment(null, null, string.Empty));
            services.AddTransient<ViewModel.eWallet.VMWalletReview>();

            services.AddTransient<ViewModel.Setting.SelectLanguageViewModel>();
            services.AddTransient<ViewModel.Welcome.SetupGuideViewModel>();
            services.AddTransient<ViewModel.Welcome.WelcomeOneViewModel>();
            // This registers a page type from the View namespace inside the view model method. The
            // container does not care which method adds a descriptor, so Payment still resolves as
            // a transient page, but it will not be found among the page registrations.
            services.AddTransient<View.Views.Transfer.TransferToCABAcc.Payment>();
            
            services.AddTransient<ViewModel.BankFlexModalPopup.BankFlexModalPopupViewModel>();
            services.AddTransient<ViewModel.BillPayment.BillPaymentReviewViewModel>();

            services.AddTransient<ViewModel.BiometricRegistration.BiometricRegistrationViewModel>();
            services.AddTransient<ViewModel.BiometricRegistration.BiometricRegistrationCompletionViewModel>();
            services.AddTransient<ViewModel.Login.TestPageViewModel>();
            services.AddTransient<ViewModel.Location.VMLocate>();

            // This is the second registration of TestPageViewModel. Removing either one leaves
            // resolution unchanged.

        }
    }
}
