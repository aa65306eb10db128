using System.Buffers.Text;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using CommunityToolkit.Maui.Core.Views;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

public partial class PhillipinesTransfer : ContentPage, IQueryAttributable
{
}
