using Bank_SeldaVel.Common.Constant;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.ViewModel.InternationalPaymentBulk;
using Microsoft.Maui.Layouts;



#if IOS
using UIKit;
using CoreLocation;
using CoreGraphics;
using Foundation;
#endif

namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;

public partial class InternationalPaymentBulkView : ContentPage, IQueryAttributable
{
    #region properties
    private bool DataisEmpty = false;

    string ServiceID = "CORP0PCK";
    string ServiceCode = "BTHPPY";
    #endregion

    #region Constructors
    public InternationalPaymentBulkView()
    {
        InitializeComponent();

    }
    #endregion

    #region Method

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        if (query != null && query.Count > 0)
        {

            FetchWeBeatEvent.EmitEvent(false);

            var type = query[ServiceSelectConstant.ServicePageType] as string;

            if (type == PageConstant.Reset)
            {
                var Obj = new PublishModel();
                Obj.Type = PageConstant.Reset;
                Task.Run(() => MessagingCenter.Send(Obj, MessageNameConstant.InternationalPaymentBulk));
                BindingContext = new InternationalPaymentBulkVM(PageConstant.New);

            }
            else
            {
                BindingContext = new InternationalPaymentBulkVM(type);

                CheckIndicativeExchange();
            }




            FetchWeBeatEvent.EmitEvent(true);
        }
    }

    public void CheckIndicativeExchange()
    {
        try
        {
            var vm = this.BindingContext as InternationalPaymentBulkVM;

            foreach(var item in vm.BatchTransactionModel.BatchPayment)
            {
                if(item.isIndicativeExchangeRate == true)
                {
                    item.ExchangeRate = PageConstant.IndicativeExchangeRate;
                }
            }
        }
        catch { }
    }
    #endregion


    #region Events

    private void FormSetupSubView_Switched(object sender, ToggledEventArgs e)
    {

    }





    void SignatoriesContainer_Switched(System.Object sender, Microsoft.Maui.Controls.ToggledEventArgs e)
    {
        if (sender is Microsoft.Maui.Controls.Switch switchElement && switchElement.IsToggled)
        {
            SignatoryContainerComponent.IsVisibleSignatoryListComponent = true;

            SignatoriesContainerTemp.IsVisible = true;


            var vm = this.BindingContext as InternationalPaymentBulkVM;
            vm.BulkPaymentModelFieldConfig.SignatoriesContainerTemp = true;
        }
        else
        {
            SignatoryContainerComponent.IsVisibleSignatoryListComponent = false;
            SignatoriesContainerTemp.IsVisible = false;

            var vm = this.BindingContext as InternationalPaymentBulkVM;
            vm.BulkPaymentModelFieldConfig.SignatoriesContainerTemp = false;

            SignatoriesNameDataList.Clear();

            try
            {
                foreach (var item in vm.SignatoryList)
                {
                    item.isSelect = false;
                    item.isEnable = true;
                }
            }
            catch { }
        }
    }





    #endregion

    #region Buttons

    private async void InternationalPaymentBulkSaveTemplate_btns_Clicked(System.Object sender, System.EventArgs e)
    {
        await Navigation.PushAsync(new InternationalPaymentBulkViewSetup());
    }

    private void InternationalPaymentBulkFromScratch_btns_Clicked(System.Object sender, System.EventArgs e)
    {
        var vm = this.BindingContext as InternationalPaymentBulkVM;
        var pubModel = new PublishModel();
        pubModel.Type = PageConstant.FromScratch;
        Task.Run(() => {
            MessagingCenter.Send(pubModel, MessageNameConstant.InternationalPaymentBulk);

            LorvaVel.Corporate.ViewModel.Transfer.InternationalPaymentBulk.BatchTransactionModel model = new LorvaVel.Corporate.ViewModel.Transfer.InternationalPaymentBulk.BatchTransactionModel();

            model = vm.BatchTransactionModel;

            string parameters = System.Text.Json.JsonSerializer.Serialize(model);


            string url1 = $"{ApiConstant.ApiMobileEndPoint}{ApiConstant.InternationalPaymentBulkInfo}?id={Uri.EscapeDataString(parameters)}&isOrg={"From_scratch"}";


            Dispatcher.Dispatch(async () => await Navigation.PushAsync(new ReviewSubmitViewPage(ServiceID, ServiceCode, url1, "Submit", vm.BatchTransactionModel)));
        });

    }

    public void validationcheck()
    {
        try
        {
            var vm = this.BindingContext as InternationalPaymentBulkVM;

            var listdata = vm.BulkPaymentDetails.BatchPayment;

            foreach ( BatchPaymentModel modeldata in listdata)
            {
                string.IsNullOrWhiteSpace(modeldata.AccountNumber);
                string.IsNullOrWhiteSpace(modeldata.BeneficiaryName);
                string.IsNullOrWhiteSpace(modeldata.BeneficiaryAddress);
                string.IsNullOrWhiteSpace(modeldata.Email);
                string.IsNullOrWhiteSpace(modeldata.BankCode);
                string.IsNullOrWhiteSpace(modeldata.BeneficiaryBankName);
                string.IsNullOrWhiteSpace(modeldata.BeneficiaryBankAddress);
                string.IsNullOrWhiteSpace(modeldata.CountryCode);
                string.IsNullOrWhiteSpace(modeldata.IntermediaryCode);
                string.IsNullOrWhiteSpace(modeldata.Amount);
                string.IsNullOrWhiteSpace(modeldata.EquivalentAmount);
                string.IsNullOrWhiteSpace(modeldata.WhoShallPay);
                string.IsNullOrWhiteSpace(modeldata.CountrySpecificField);
                string.IsNullOrWhiteSpace(modeldata.Remark);
                string.IsNullOrWhiteSpace(modeldata.Narration);
            }

        }catch(Exception ex)
        {
            Utility.ShowAlert("error", "Upload failed", "OK");
        }
    }

    private async void DownloadSample_btns_Clicked(System.Object sender, System.EventArgs e)
    {
        var vm = this.BindingContext as CommonPageVM;

        string url = $"{ApiConstant.ApiMobileEndPoint}{ApiConstant.BulkPaymentSamplePdf}?country={PageConstant.Malaysia}&currency={""}&isPaymentType={"International Payment" }";

        if (url != null)
        {
            var filename = vm.PageMetaData.Paymenttype.GenerateGuid();
            filename = filename.ToString() + ".pdf";
            var savedFile = await url.DownloadFileAsyncByLink(filename);

            if (savedFile.Path == null)
            {
                    var pubModel = new PublishModel();
                    pubModel.Type = PageConstant.UploadedFile;
                    pubModel.Message = "File downloaded successfully";
                    Task.Run(() => MessagingCenter.Send(pubModel, MessageNameConstant.InternationalPaymentBulk));

                    await Utility.ShowAlert("error", "Download failed", "OK");
            }
            else
            {
#if IOS
                NSUrl documentsDirectory = NSFileManager.DefaultManager.GetUrl(NSSearchPathDirectory.DocumentDirectory, NSSearchPathDomain.User, null, true, out NSError error);

                NSUrl filesVC = NSUrl.Create("shareddocuments://" + documentsDirectory.AbsoluteString);
                if (UIApplication.SharedApplication.CanOpenUrl(filesVC))
                {
                    UIApplication.SharedApplication.OpenUrl(filesVC, new UIApplicationOpenUrlOptions(), null);
                }
#endif
            }
        }
    }


    private async void DataGridTransfer_OnCellTapped(object sender, Syncfusion.Maui.DataGrid.DataGridCellTappedEventArgs e)
    {
        try
        {
            var pubModel = new PublishModel();
            var vm = this.BindingContext as InternationalPaymentBulkVM;

            if (e.Cell.ColumnIndex == 7)
            {
                var delbtn = vm.DataGridTransferList[e.Cell.RowIndex];
                vm.DataGridTransferList.Remove(delbtn);


                vm.BulkPaymentDetails.BatchPayment.Remove(delbtn);

            }
            else if (e.Cell.ColumnIndex != 7)
            {
                pubModel.Data = vm.DataGridTransferList[e.Cell.RowIndex];
                pubModel.Type = PageConstant.Edit;
            }

            await Task.Run(() => MessagingCenter.Send(pubModel, MessageNameConstant.InternationalPaymentBulk));


            if (e.Cell.ColumnIndex != 7)
            {
                await Navigation.PushAsync(new InternationalPaymentBulkViewEdit(pubModel.Data as FundTransferIndividualTransaction));
            }

        }
        catch (Exception ex)
        {
            Utility.ShowAlert("error", "Details cannot be edited", "OK");
        }
    }

    private async void btn_AddTransaction_Tapped(object sender, TappedEventArgs e)
    {
      if (!btn_AddTransaction.Loading)
        {
            btn_AddTransaction.Loading = !btn_AddTransaction.Loading;

            var setupVM = this.BindingContext as InternationalPaymentBulkVM;

            var validation = new ValidationModel();

            validation = ValidationRule.ValidateModel(setupVM.BulkPaymentModelFieldConfig);

            if (validation.IsValid == false && validation.Message != "")
            {
                Utility.ShowAlert("error", validation.Message, "Okay");
            }
            else
            {
                setupVM.Data = setupVM.BulkPaymentModelFieldConfig;

                var pubModel = new PublishModel();
                pubModel.Type = PageConstant.Upload;
                pubModel.Data = setupVM.Data;

                await Task.Run(() => MessagingCenter.Send(pubModel, MessageNameConstant.InternationalPaymentBulk));

                try
                {
                    await Navigation.PushAsync(new InternationalPaymentBulkViewSetup());
                }
                catch (Exception ex)
                {

                }

                var vm = this.BindingContext as InternationalPaymentBulkVM;

                SignatoriesContainerTemp.IsVisible = vm.BulkPaymentModelFieldConfig.SignatoriesContainerTemp;

                if (vm.BulkPaymentModelFieldConfig.SignatoriesContainer == true)
                    SignatoriesContainer.IsToggled = true;
                else
                    SignatoriesContainer.IsToggled = false;
            }


            btn_AddTransaction.Loading = !btn_AddTransaction.Loading;

        }
    }


    #endregion


    #region SignatoryContainerComponent

    private void SignatoryContainerComponent_OnButtonTappedEventHandler(object sender, TappedEventArgs e)
    {
        if (e.Parameter != null)
        {
            string paramValue = e.Parameter.ToString();


            switch (paramValue)
            {
                case PageConstant.Cancel:
                    InternationalPaymentBulkVM vmData = (InternationalPaymentBulkVM)this.BindingContext;


                    SignatoryContainerComponent.IsVisibleSignatoryListComponent = false;
                    SignatoriesContainerTemp.IsVisible = false;
                    vmData.BulkPaymentModelFieldConfig.SignatoriesContainerTemp = false;


                    SignatoriesContainer.IsToggled = false;
                    SignatoriesNameDataList.Clear();


                    foreach (var item in vmData.SignatoryList)
                    {
                        item.isSelect = false;
                        item.isEnable = true;
                    }


                    break;

                case PageConstant.Validate:
                    try
                    {
                        InternationalPaymentBulkVM vm = (InternationalPaymentBulkVM)this.BindingContext;

                        string? signatoryListSelection = null;


                        List<SignatoryModel> selectedItem = vm.SignatoryList.Where(pred => pred.isSelect == true).ToList();

                        var resultString = string.Empty;

                        string string3 = string.Join(",", selectedItem.Select(x => x.Priority));

                        List<SignatoryModel> selectedItemNull = vm.SignatoryList.Where(pred => pred.isSelect == false).ToList();
                        string string4 = string.Join(",", selectedItemNull.Select(x => x.Priority));



                        List<string> list3 = string3.Split(new[] { ',' }).ToList();

                        List<string> itemNotFound = new();

                        List<string> selectedItemNullList = new();

                        string resultNull = string4.Replace(",", "");

                        do
                        {
                            try
                            {
                                selectedItemNullList.Add(resultNull.Substring(0, 1));

                                resultNull = resultNull.Substring(1);

                            }
                            catch { }
                        }
                        while (""+resultNull != "");


                        for (int i = 0; i < list3.Count; i++)
                        {
                            int Caller = -1;

                            for (int j = 0; j < selectedItemNullList.Count; j++)
                            {
                                if (list3[i] == selectedItemNullList[j])
                                {
                                    Caller = 0;
                                }
                            }

                            if (Caller == -1)
                            {
                                itemNotFound.Add(list3[i]);
                            }
                        }


                        string string5 = string.Join("", itemNotFound);



                        if (string3 == "" || string.IsNullOrEmpty(string3))
                        {
                            string result2 = string4.Replace(",", "");

                            do
                            {
                                try
                                {
                                    resultString = resultString + result2.Substring(0, 1) + ",";
                                    result2 = result2.Substring(1);

                                }
                                catch { }
                            }
                            while (result2 != "");
                        }
                        else if (string5 == "")
                        {

                            resultString = "0";
                        }
                        else
                        {
                            string result2 = string5.Replace(",", "");


                            do
                            {
                                try
                                {
                                    resultString = resultString + result2.Substring(0, 1) + ",";
                                    result2 = result2.Substring(1);

                                }
                                catch { }
                            }
                            while (result2 != "");
                        }

                            signatoryListSelection = resultString;

                        var pubModal = new PublishModel();

                        pubModal.Type = PageConstant.Validate;
                        pubModal.Data = signatoryListSelection;

                        Task.Run(() => MessagingCenter.Send(pubModal, MessageNameConstant.InternationalPaymentBulk));
                    }
                    catch (Exception ex)
                    {

                    }
                    break;
                case PageConstant.Done:
                    break;
                default:
                    break;
            }
        }
    }

    #endregion
}
