using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferLocalBank : ContentPage, IQueryAttributable
{
   
}
