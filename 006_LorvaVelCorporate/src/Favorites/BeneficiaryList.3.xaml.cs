using Bank_SeldaVel.HomeCorporate;
using DraraRia_Models.TransferViewModels.Transfers;
using LorvaVel.Corporate.ViewModel.Favourite;
using BloggerApp.Screens;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using System.Net.NetworkInformation;
#if ANDROID
using Android.Telecom;
using Android.Content;
#endif
using System.Security.Cryptography.Xml;
using Bank_SeldaVel.ViewsCorporate.TransferViewsCorporate;
using LorvaVel.Views.Transfer;
using Bank_SeldaVel.Views_CorporateModel;
using Bank_SeldaVel.Common_Corporate;


namespace LorvaVel.Corporate.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BeneficiaryList : ContentPage, IQueryAttributable
{
    public BeneficiaryList()
    {
        InitializeComponent();
    }
}//end of the Beneficiary Lists
