/*
 * Sets up a transfer page whose constructor refreshes localization, builds the XAML, attaches a
 * view model that receives the page itself, and then fills the denomination list with six entry
 * boxes. When navigation delivers query parameters, the page shows a success popup.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.Models;


using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferDomesticBank : ContentPage, IQueryAttributable
{
	public TransferDomesticBank()
	{
		ILocalizationResourceManager.Instance.Refresh();

		// Creates the named elements, including denominationData and the page Resources that the
		// array below reads, so it must run before them.
		InitializeComponent();

		BindingContext = new TransferDomesticBankViewModel(this);

		// Every box starts with an empty docValue and shows its amount only as a placeholder.
		// FrameID rises by 10, from 10 to 60, and btnClassID takes the name of a matching
		// generated field. A missing "enableBoxStyle" key makes the resource lookup throw.
		ImageUploadModel[] denominationModel = {
            new() {iconUnicode = "\ue92e", docplaceHolder = "100", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle = (Style)this.Resources["enableBoxStyle"],  FrameID = 10,isremoveBtnVisible = false, btnClassID=nameof(denomonation10)},
            new() {iconUnicode = "\ue92f", docplaceHolder = "500", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle = (Style)this.Resources["enableBoxStyle"],  FrameID = 20, isremoveBtnVisible = false, btnClassID=nameof(denomonation20)},
            new() {iconUnicode = "\ue932", docplaceHolder = "1,000", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle  = (Style)this.Resources["enableBoxStyle"],  FrameID = 30, isremoveBtnVisible = false, btnClassID=nameof(denomonation30)},
            new() {iconUnicode = "\ue931", docplaceHolder = "5,000", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle  = (Style)this.Resources["enableBoxStyle"],  FrameID = 40, isremoveBtnVisible = false, btnClassID=nameof(denomonation40)},
            new() {iconUnicode = "\ue930", docplaceHolder = "10,000", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle  = (Style)this.Resources["enableBoxStyle"],  FrameID = 50, isremoveBtnVisible = false, btnClassID=nameof(denomonation50)},
            new() {iconUnicode = "\ue933", docplaceHolder = "25,000", docValue = "", boxColor = Color.FromArgb(LorvaVelSettings.primaryColor), boxStyle  = (Style)this.Resources["enableBoxStyle"],  FrameID = 60, isremoveBtnVisible = false, btnClassID=nameof(denomonation60)}
        };
        denominationData.ItemsSource = denominationModel;
    }

    /// <summary>
    /// Ignores the contents of query, so any navigation that supplies parameters opens the success
    /// popup.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var success = new PopupModel()
        {
            Title = "Success!",
            Message = "Your payment is in processing.",
            iconUnicode = "\ue92c"
        };
        ShowToasterPopup _popup = new(success);

        // Opens the popup over this page through the CommunityToolkit ShowPopup extension.
        this.ShowPopup(_popup);
    }
}
