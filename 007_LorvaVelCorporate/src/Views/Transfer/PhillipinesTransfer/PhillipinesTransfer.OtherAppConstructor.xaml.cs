/*
 * A MAUI page that binds its own view model and pushes an authorization page for the selected
 * template item; navigation query values are applied through AccountPickerParams.Create.
 */
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PhillipinesTransfer : ContentPage, IQueryAttributable
{
	PhillipinesTransferViewModel context=new PhillipinesTransferViewModel();
    public PhillipinesTransfer()
    {
        InitializeComponent();
		BindingContext=context;
		ModalHostControl.BindingContext=ModalHostControl.Context;
    }

    public async void OnSearchClicked(object sender, EventArgs e)
    {
        await this.Navigation.PushAsync(new Authorize.Authorize(context.SelectedTemplateItem));
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if(query is not null)
        {
		    // The cast result replaces context, so later search clicks read SelectedTemplateItem
		    // from the returned object.
		    context = (PhillipinesTransferViewModel)AccountPickerParams.Create(query,context);

        }            
    }
}
