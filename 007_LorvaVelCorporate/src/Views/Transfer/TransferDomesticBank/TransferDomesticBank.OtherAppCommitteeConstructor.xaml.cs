/*
 * Loads its page from compiled XAML and, for a handled committee item, sets two file-name fields
 * from the name, then opens a detail page.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferDomesticBank : ContentPage, IQueryAttributable
{
	public TransferDomesticBank()
	{
		InitializeComponent();
    }

    private void Item_TappedDataCommittee(DataCommittee committee)
    {
        // Both fields get the same text: a committee named Q1 gets Q1.xlsx.
        committee.TitleFile = committee.Name + ".xlsx";
        committee.newFile = $"{committee.Name}.xlsx";

        var DataCommitteeDetail = new DataCommitteeDetail(committee);
        Navigation.PushAsync(DataCommitteeDetail);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
