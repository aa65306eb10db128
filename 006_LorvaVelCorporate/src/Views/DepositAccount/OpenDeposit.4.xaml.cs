using Bank.FlexCorporate.Domain.Entities.Payee;
using Bank.FlexCorporate.Domain.Entities.Payee.Request;
using LorvaVel.Corporate.Common.Models.Confirmation;
using LorvaVel.Corporate.Common.Models.Confirmation.SubDetails;
using LorvaVel.Corporate.Common.Models.Payee;
using LorvaVel.Corporate.Managers;
using LorvaVel.Corporate.Resource.Fonts;
using LorvaVel.Corporate.Services.CurrencyConverter;
using LorvaVel.Corporate.Services.SoftToken;
using LorvaVel.Corporate.ViewModel.FixedDepositWedding;
using LorvaVel.Corporate.Views.PayeeAccount;
using LorvaVel.Corporate.Views.TransferBank;
using LorvaVel.Core;
using LorvaVel.UitilityServices.Messaging;
using LorvaVel.UitilityServices.Network.Downloader;
using LorvaVel.UitilityServices.Security.Biometrics;
using LorvaVel.UitilityServices.Security.CryprographyHelper;
using LorvaVel.UitilityServices.Security.EncryptionHelper;
using LorvaVel.Utilities;
using LorvaVel.Utilities.EncryptionHelper;
using LorvaVel.Utilities.ExtensionMethods;
using Microsoft.Extensions.Logging;
using System.Buffers.Text;

namespace LorvaVel.Corporate.Views.DepositAccount;

public partial class OpenDeposit : ContentPage, IQueryAttributable
{
    #region "Variables"
    /// <summary>
    /// Taken from the type at runtime, so it follows a rename of the class.
    /// </summary>
    private static readonly string TAG = typeof(OpenDeposit).Name;

    private string[] _plogarr;
    /// <summary>
    /// Read from BindingContext on every access rather than cached, so it always returns whatever
    /// view model is currently bound.
    /// </summary>
    OpenDepositViewModel OpenDepositViewModel
    {
        get
        {
            // The "as" cast yields null instead of throwing when BindingContext is unset or holds
            // another type, so callers must null-check the result.
            return this.BindingContext as OpenDepositViewModel;
        }
    }
    #endregion
}
