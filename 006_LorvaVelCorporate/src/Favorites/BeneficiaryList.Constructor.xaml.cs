using LorvaVel.Corporate.ViewModel.Favourite;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using System.Net.NetworkInformation;
#if ANDROID
using Android.Telecom;
using Android.Content;
#endif
using System.Security.Cryptography.Xml;


namespace LorvaVel.Corporate.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BeneficiaryList : ContentPage, IQueryAttributable
{
    public BeneficiaryList()
    {
        InitializeComponent();
    }
}//end of the Beneficiary Lists
