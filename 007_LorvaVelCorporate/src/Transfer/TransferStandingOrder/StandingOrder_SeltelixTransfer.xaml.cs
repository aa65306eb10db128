/*
 * Sets up and runs the standing-order page: navigation query data fills the view model, and its
 * actions call back into this page. ApplyQueryAttributes loads the input string and list data,
 * then points the view model's confirm, submit and rebind delegates at this page's handlers.
 * Confirm builds a mail request from view-model values, sends it, and shows a message; the page
 * closes only when both return and email statuses are "00". Submit passes the input data on and
 * opens a results page.
 */
using System.Text.Json;
using LorvaVel.Corporate.Strings;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Shared.Models ;
using BF = LorvaVel.Corporate.Services.BF02Initialize;
using TSA = LorvaVel.Corporate.ViewsTSA ;
using CMCH = LorvaVel.Corporate.ViewsCMCH ;

namespace LorvaVel.Corporate.Transfer.TransferStandingOrder;

public partial class StandingOrder_CABTransfer : ContentPage, IQueryAttributable
{
    private async void ConfirmationAction_Command(object sender, EventArgs e)
    {
        try
        {
            var request = new MailRequest
            {
                Insttype = "so",
                Cust1 = VM.AutoSave1,
                Cust2 = VM.AutoSave2,
                Cust4 = VM.Sataccno,
                Cust5 = App.MyApp.UserProfile.DataInput.txtDEVCD,
                Cust23 = VM.Custname,
                Cust24 = VM.AutoSave3,
                Cust27 = VM.AutoSave4,
                Cust29 = VM.Cust29DateValue,
                Usernbr = VM.Corpname,
                Custfldinf = VM.Corpnbr,
                Transref = BF.Bseinitialize.BF2STAT_BCAT,
                Amount = decimal.TryParse(VM.AutoSave5, out var amt) ? amt : 0,
            };

            request.MailSubject = VM.SubjectEmailData();
            request.MailBody = VM.NotificationEmailData();

            var response = await App.BXMservices.SendStanOrdMailService(request);
            
            // A null response matches no case, so it goes to default and reports a null status.
            switch (response?.ReturnStatus)
            {
                // Both codes must be "00". ReturnStatus "00" with EmailStatus "01" falls through
                // to default.
                case "00" when response.EmailStatus == "00":
                    await RMsg.StandingOrder_CAB(0);
                    await Navigation.PopAsync();
                    break;

                case "99" when response.EmailStatus == "00":
                    await RMsg.ErrorExecuteTransaction(response.ReturnMessage);
                    break;

                default:
                    await RMsg.ErrorExecuteTransaction(response?.EmailStatus);
                    break;
            }
        }
        catch (Exception ex)
        {
            // The handler is async void, so errors are shown here and not rethrown.
            await RMsg.GlobalException("(009)", ex.Message);
        }
    }

    private async void SubmitAction_Command(object sender, EventArgs e)
    {
        try
        {
            await CMCH.StandingOrder.PageStandingOrder_Cab(VM.DataInput);
            await Navigation.PushAsync(new StandingOrder_CABResults(VM.DataInput), true);
        }
        catch (Exception ex)
        {
            await RMsg.GlobalException("(009)", ex.Message);
        }
    }

    #region << Override Methods >>

    private async void OnBackButtonPressedEvent(object sender, EventArgs e) =>
        await Navigation.PopAsync();

    void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query)
    {
        try
        {
            // A missing key makes the indexer throw. That skips the rest of the setup and goes to
            // the catch.
            if (query["DataInput"] is string dataInput)
                VM.DataInput = dataInput;
            
            if (query["CatalogItems"] is string catalogItems)
                VM.CatalogItems = JsonSerializer.Deserialize<List<string>>(catalogItems)!;
            
            // This runs after the input and list data are loaded, so it can use them.
            VM.SetDataAccountTransferFrom();
            VM.ConfirmMethod = () => ConfirmationAction_Command(this, EventArgs.Empty);
            VM.SubmitMethod = () => SubmitAction_Command(this, EventArgs.Empty);
            // Returns false while Comp004 is null; otherwise it returns the result of the rebind.
            VM.RebindComponent = () => !(Comp004 is null) && Comp004.RebindDropItems(VM.AccountItemsSource);
        }
        catch (Exception ex)
        {
            RMsg.GlobalException("(010)", ex.Message);
        }
        finally
        {
            // The dictionary is cleared in finally, so it is emptied whether setup succeeded or
            // failed.
            query.Clear();
        }
    }

    protected override bool OnBackButtonPressed()
    {
        OnBackButtonPressedEvent(this, EventArgs.Empty);
        // Returning true stops the default back handling, so the pop happens only through the
        // async handler.
        return true;
    }

    #endregion 
}
