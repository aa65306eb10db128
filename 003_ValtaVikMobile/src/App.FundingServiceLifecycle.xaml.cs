/*
 * Runs the app's lifecycle hooks and a helper that fires named shell commands. On start, if there
 * are pending IDV entries it fires the restart flow and then runs the KYC attempts, skipping the
 * normal startup. Otherwise, when credentials are saved, it refreshes shared data and dynamic
 * settings before firing the startup routine command. Going to sleep always logs out. Resuming
 * validates the session and, with saved credentials, checks ops notifications and pending advance
 * disbursements unless the lock screen refuses commands.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Common.Infastructure;
using LorvaVel.Common.Resources;
using ValtaVik.Common;
using ValtaVik.Common.Services;
using ValtaVik.Common.Services.Models;
using ValtaVik.Common.Services.Models.MenuHelpers;
using ValtaVik.Common.Services.Models.PromotionsHelpers;
using ValtaVik.LoanOriginationApp.Views;
using ValtaVik.Mobile.Helpers;
using ValtaVik.Mobile.Services;
using ValtaVik.Models.CustomerMerchant;
using ValtaVik.Mobile.ViewModels;
using ValtaVik.Mobile.ViewModels.Airtime;
using ValtaVik.Mobile.ViewModels.Bankers;
using ValtaVik.Mobile.ViewModels.BenePayment;
using ValtaVik.Mobile.ViewModels.BillPayments;
using ValtaVik.Mobile.ViewModels.Cheques;
using ValtaVik.Mobile.ViewModels.Core;
using ValtaVik.Mobile.ViewModels.Dashboard;
using ValtaVik.Mobile.ViewModels.DebitCard;
using ValtaVik.Mobile.ViewModels.DirectAggregatorPayment;
using ValtaVik.Mobile.ViewModels.FAQ;
using ValtaVik.Mobile.ViewModels.Fuel;
using ValtaVik.Mobile.ViewModels.Fundings;
using ValtaVik.Mobile.ViewModels.Loan;
using ValtaVik.Mobile.ViewModels.Mails;
using ValtaVik.Mobile.ViewModels.MerchantAcctStmt;
using ValtaVik.Mobile.ViewModels.Messaging;
using ValtaVik.Mobile.ViewModels.Offers;
using ValtaVik.Mobile.ViewModels.Onboarding;
using ValtaVik.Mobile.ViewModels.Openings;
using ValtaVik.Mobile.ViewModels.Payments;
using ValtaVik.Mobile.ViewModels.Promotions;
using ValtaVik.Mobile.ViewModels.QRPayments;
using ValtaVik.Mobile.ViewModels.Requests;
using ValtaVik.Mobile.ViewModels.Sme;
using ValtaVik.Mobile.ViewModels.Sweeps;
using ValtaVik.Mobile.ViewModels.Templates;
using ValtaVik.Mobile.ViewModels.TransferScheduler;
using ValtaVik.Mobile.ViewModels.Wallet;
using ValtaVik.Mobile.A;
using ValtaVik.Mobile.CertificatePinning;
using ValtaVik.Mobile.Models;
using ValtaVik.Mobile.Views;
using ValtaVik.Mobile.Views.Airtime;
using ValtaVik.Mobile.Views.Authorize;
using ValtaVik.Mobile.Views.BenePayment;
using ValtaVik.Mobile.Views.Change;
using ValtaVik.Mobile.Views.CorpOnboarding;
using ValtaVik.Mobile.Views.Dashboard;
using ValtaVik.Mobile.Views.Faqs;
using ValtaVik.Mobile.Views.Fundings;
using ValtaVik.Mobile.Views.KycVerification;
using ValtaVik.Mobile.Views.Mails;
using ValtaVik.Mobile.Views.Messaging;
using ValtaVik.Mobile.Views.QRPayment;
using ValtaVik.Mobile.Views.Templates;
using ValtaVik.ViewModels.Fundings;
using ValtaVik.ViewModels.Sme;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using CustomerInfo = ValtaVik.Models.Onboarding.CustomerInfo;
using CustomerProfile = ValtaVik.Models.Onboarding.CustomerProfile;

namespace ValtaVik.Mobile
{
    public partial class App : Microsoft.Maui.Controls.Application
    {
        /// <summary>
        /// Created once in the constructor and reused on every resume, so disbursement checks share
        /// one service instance.
        /// </summary>
        private readonly FundingService FundingsService;
        private string OpsMessage;

        public App()
        {
            InitializeComponent();
            FundingsService = new FundingService();
        }

        #region Lifecycle
        /// <summary>
        /// This is async void, so no caller observes failures. The outer catch swallows any
        /// exception, which silently abandons the rest of startup at whichever step threw.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                base.OnStart();
                // The Android foreground flag is reset here and again at the end of whichever
                // branch runs, after the awaited work finishes.
                if (Device.RuntimePlatform == Device.Android)
                    DependencyService.Get<IAndroidForegroundActivityService>().ResetFlag();

                KYCVerificationService kYCVerificationService = new KYCVerificationService();

                // 1. First: Check IDVs (Time-sensitive)
                if (kYCVerificationService.HasIdvList())
                {
                    // ExecuteNavigation returns once Execute has been called. It does not wait for
                    // asynchronous work the command starts, so the KYC attempts begin while the
                    // restart flow may still be running.
                    await ExecuteNavigation(CommandDefinitions.RestartFlow);
                    await kYCVerificationService.AllAirtelKYCAttempts();
                    if (Device.RuntimePlatform == Device.Android)
                        DependencyService.Get<IAndroidForegroundActivityService>().ResetFlag();
                    return; // Stop here, don't trigger the delayed startup routines
                }
                else
                {
                    // 2. Second: Startup Routines (Executes immediately if no IDVs)
                    if (CommonData.SavedCredentialStatus)
                    {
                        await Task.Delay(1000);
                        // Shared data is set and dynamic settings are awaited before the startup
                        // command fires, so the command runs after both steps complete.
                        CommonData.SharedData(CommonData.IntCustomerID, CommonData.UserName, CommonData.ActivationCode);
                        await CommonFunctions.CheckDynamicSettings(false);
                        await ExecuteNavigation(CommandDefinitions.StartupRoutineCommand);
                    }
                    if (Device.RuntimePlatform == Device.Android)
                        DependencyService.Get<IAndroidForegroundActivityService>().ResetFlag();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns without doing anything if there is no shell instance or its binding context is
        /// not a ShellViewModel. It flattens the options of all command nodes and takes the first
        /// whose Name equals commandName exactly, so on duplicate names the earliest node wins. It
        /// contains no await and completes synchronously.
        /// </summary>
        private async Task ExecuteNavigation(string commandName)
        {
            if (ShellRenderer.Instance?.BindingContext is not ShellViewModel vm) return;

            // Find the command in the View Model's Command Tree
            var command = vm.CommandNodes
                .SelectMany(node => node.Options)
                .FirstOrDefault(c => c.Name == commandName);

            // If no option has the name, or CanExecute rejects the parameter, nothing happens and
            // no error is raised.
            if (command is not null)
            {
                // Invoke the command
                if (command.Command.CanExecute(command.Parameter))
                {
                    command.Command.Execute(command.Parameter);
                }
            }
        }

        /// <summary>
        /// Every move to the background logs the user out, and logout errors are ignored.
        /// </summary>
        protected async override void OnSleep()
        {
            try
            {
                base.OnSleep();
                await CommonService.LogOut();
            }
            catch { }
        }

        protected override async void OnResume()
        {
            try
            {
                base.OnResume();
                // The session is validated on every resume, before the saved-credential check.
                CommonFunctions.ValidateAndStopSessionIfInvalid();
                if (CommonData.SavedCredentialStatus)
                {
                    try
                    {
                        //if app was locked do not make api calls
                        var proceed = ((PopToRootWithLoaderCTAViewModel)LockScreenController.Instance?.BindingContext)?.CanFireCommand();
                        // proceed is null when the lock screen or its binding context is missing,
                        // and resume work then continues. Only an explicit false stops it. This
                        // return also skips the disbursement check below, and a binding context of
                        // another type makes the cast throw, which the inner catch absorbs.
                        if (proceed != null && proceed == false)
                        {
                            return;
                        }

                        await OpsNotificationService.CheckOpsNotifications();
                    }
                    catch { }
                    // This has its own try so a failure in the notification check does not prevent
                    // the disbursement check.
                    try
                    {
                        await FundingsService.CheckAndUpdatePendingAdvanceDisbursement();
                    }
                    catch { }
                }
            }
            catch { }
        }       
        #endregion

        #region Templates
        /// <summary>
        /// The factory builds a new zero-spacing stack around a single top-aligned ContentPresenter
        /// each time the template is applied. The presenter fills the width without stretching
        /// vertically.
        /// </summary>
        private static ControlTemplate CreateContentPresenterTemplate()
        {
            return new ControlTemplate(() =>
            {
                var container = new StackLayout
                {
                    Spacing = 0d,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                container.Children.Add(new ContentPresenter
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });
                return container;
            });
        }
        #endregion
    }
}
