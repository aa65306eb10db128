using System.Buffers.Text;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models.Transfer.PhillipinesTransfer;
using LorvaVel.Corporate.ViewModel.QuickAction.Langauge;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using CommunityToolkit.Maui.Core.Views;
using static LorvaVel.Corporate.ViewsFP.AlertPage.DifferentTextLanguagesPage;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

public partial class PhillipinesTransfer : ContentPage, IQueryAttributable
{
}
