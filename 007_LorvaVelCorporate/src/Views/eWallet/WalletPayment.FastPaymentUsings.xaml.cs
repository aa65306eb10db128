using LorvaVel.Base.Helpers;
using LorvaVel.Corporate.Common.Constants;
using LorvaVel.Corporate.Common.Helpers;
using LorvaVel.Corporate.Common.ViewModels;
using LorvaVel.Corporate.Events;
using LorvaVel.Corporate.Facade;
using LorvaVel.Corporate.Resources;
using LorvaVel.Corporate.Resources.Strings;
using LorvaVel.Corporate.Resources.Styles;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.Views.ADOL;
using LorvaVel.Corporate.Views.FastPayment;
using BankFlexCoreApp.Models.eWallet;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.Views.eWallet;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WalletPayment : ContentPage, IQueryAttributable
{
}
