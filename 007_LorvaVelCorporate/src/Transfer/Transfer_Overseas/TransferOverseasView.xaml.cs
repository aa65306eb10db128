/*
 * Code-behind for the overseas transfer page that fills its summary lines and recurring controls
 * from the view model and the shared `transaction` dictionary. The constructor resets key 1244 to
 * "0" and wires the button and frequency picker handlers. ApplyQueryAttributes then either
 * rebuilds the summary when navigation returns with "BackProcess" or loads the form data. In both
 * cases it registers the Loaded and Unloaded handlers. On load, a selected cross-currency item
 * shows a popup and sends an exchange-rate request in the background.
 */
using LorvaVel.Corporate.CustomView;
using LorvaVel.Corporate.Base;
using LorvaVel.UIFramework.Interactivity;
using System.Diagnostics;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Models;
using LorvaVel.UIFramework;
using LorvaVel.UIFramework.Converters;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using static LorvaVel.ViewsFP.Action.Fonts;
using System.Threading.Tasks;
using LorvaVel.BusinessFlow;
using LorvaVel.Corporate.ViewModel.Transfer.NPSTransfer;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.ViewModel.OTP;
using LorvaVel.Corporate.ViewModel.Beneficiary;

namespace LorvaVel.Corporate.Transfer.Transfer_Overseas;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferOverseasView : ContentPage, IQueryAttributable
{
    private void TransferOverseasView_Loaded(object sender, EventArgs e)
    {
        try
        {
            // The popup and the request only happen when a cross-currency item is selected, so
            // same-currency transfers load without a rate lookup.
            if (CrossCurrencyDetails.SelectedItem is not null)
            {
                PopUp(this, new FindingExchangeRateView());
                // The send runs on a background task without being awaited, so this handler
                // returns at once. An exception inside the task is not caught by the surrounding
                // try.
                Task.Run(async () =>
                {
                    await Context.sendMessageTCPAsync(CrossCurrencyDetails.SelectedItem, MapToFIXEDFormat.GET_EXCHANGE_RATES.ToString());
                });
            }
        }
        catch (Exception ex)
        {
            Debug.WriteLine("TransferOverseasView_Loaded: " + ex.Message);
        }
    }

    private async void TransferOverseasView_Unloaded(object sender, EventArgs e)
    {
        try
        {
            // Resets the cross-currency control's state and hides it when the page unloads, so it
            // does not reappear on a later load.
            CrossCurrencyDetails.SetupStateView();
            CrossCurrencyDetails.Hide();
        }
        catch (Exception ex)
        {
            Debug.WriteLine("TransferOverseasView_Unloaded: " + ex.Message);
        }
    }

    /// <summary>
    /// Shared by every handler below, which read and change keys such as 1244, 1308, 1439 and 1440
    /// through it.
    /// </summary>
    BFDictionary<string, string> transaction = Context.MapperXKey;

    public TransferOverseasView()
    {
        InitializeComponent();
        Global.ApplicationState.UpdateTextByKey(this);
        // Key 1244 is "0" after construction; ApplyQueryAttributes changes it to "1" when
        // returning with BackProcess.
        transaction.TryChange("1244", "0");

        // The no-end option shows only when key 1308 is exactly "3"; for example "2" hides it.
        this.RecurringControl.IsNoEndVisible = transaction["1308"].Equals("3");
        this.PageButtonControl2.Clicked += PageButtonControl2_Clicked;
        // Frequency changes on the global picker reach ShowHideField_Frequency on this page.
        Global.frequencyEditViewStateObjectPicker.SelectionChanged += ShowHideField_Frequency;

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // An empty query does nothing at all, including no handler registration at the end.
        if (query.Count != 0)
        {
            ClearValidations();
            if (query.ContainsKey("BackProcess"))
            {
                // Returning to the page marks key 1244 as "1", re-accepts the terms and re-checks
                // whether ExCommand can execute.
                transaction.TryChange("1244", "1");
                ((TransferOverseasViewViewModel)BindingContext).TermsAndCon = true;
                ((TransferOverseasViewViewModel)BindingContext).CheckCommandCanExecute("ExCommand");
                // The query must also carry "IsRecurr" as a bool. The cast is outside the try, so
                // a missing or non-bool value throws out of this method.
                if ((bool)query["IsRecurr"])
                {
                    this.AddRecurringComponents();
                    this.RecurringControl.StartMethod(((TransferOverseasViewViewModel)BindingContext).RecurringDetails);
                    try
                    {
                        ObservableCollection<PopupDropDownModel> frequencyItemSource = ((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).FrequencyItemSource;
                        ((TransferOverseasViewViewModel)BindingContext).CFrequency = ((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).FrequencyItemSelected.ObjDataValue.ToString();
                        PopupDropDownModel obj = this.TransferDuration.SelectedItem as PopupDropDownModel;
                        // The frequency selection is only restored when a duration item is
                        // selected.
                        if (obj != null)
                        {
                            ((TransferOverseasViewViewModel)BindingContext).CDuration = obj.ObjDataValue.Btos<string>();
                            ((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).FrequencyItemSelected.DropDownValue = int.Parse(transaction["1308"]);
                            ((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).FrequencyItemSelected.DropDownText = frequencyItemSource.FirstOrDefault((PopupDropDownModel x) => (int)x.DropDownValue == int.Parse(transaction["1308"]))?.DropDownText;
                            Global.UpdateTextByKey(this.RecurringControl);
                        }
                        this.Line_FrequencyTitle.SetLabelValue(this.AmountTitleLabel.SelectedLanguageText);
                        // Sets the recurring control to page 0 here, whereas
                        // TabListingEditView_Loaded sets page 2.
                        this.RecurringControl.PageNo = 0;
                        this.Line_StartDate.SetInputValue(((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).StartDate);
                        if (((TransferOverseasViewViewModel)BindingContext).IsRecurringTransfer)
                        {
                            // The date grid gets its extra column constraint only for recurring
                            // transfers.
                            this.GridDateItem.AddColumnConstraint(default(ColumnConstraint));
                        }
                        this.Line_EndDate.SetInputValue(((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).EndDate);
                        this.Line_PaymentMode.SetInputValue(((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).PaymentMode);
                        this.Line_SendDebitAdvice.IsToggleOn = ((TransferOverseasViewViewModel)BindingContext).SendDebitAdvice;
                        this.Line_PaymentMode_Custom.SetLabelValue(this.ChangeCurrency.SelectedItem.Btos<string>());
                        this.GridAmount.AddColumnConstraint(default(ColumnConstraint));
                        this.Line_AmountToTransfer.SetInputValue(((TransferOverseasViewViewModel)BindingContext).AmountToTransfer);
                        // Exchange rate, total and cross-currency lines are filled and laid out
                        // only for cross-currency transfers.
                        if (((TransferOverseasViewViewModel)BindingContext).IsCrossCurrency)
                        {
                            this.Line_CrossCurrency.SetLabelValue(this.CrossCurrencyDetails.SelectedItem.Btos<string>());
                            this.Line_ExchangeRate.SetInputValue(((TransferOverseasViewViewModel)BindingContext).ExchangeRate);
                            this.Line_Total.SetInputValue(((TransferOverseasViewViewModel)BindingContext).Total);
                            this.GridTotal.AddColumnConstraint(default(ColumnConstraint));
                            this.Line_CrossCurrency.AddColumnConstraint(default(ColumnConstraint));
                            this.Line_ExchangeRate.AddColumnConstraint(default(ColumnConstraint));
                        }
                        if (((TransferOverseasViewViewModel)BindingContext).IsSupportingDocuemnt)
                        {
                            this.Line_SupportingDocuments.SetLabelValue(((TransferOverseasViewViewModel)BindingContext).SupportingDocumentName.Decrypt());
                            this.Line_SupportingDocuments.AddColumnConstraint(default(ColumnConstraint));
                            // A switch that is on and disabled marks the document as attached
                            // without letting the user change it.
                            this.Line_SupportingDocuments.AddRightView((View)new Microsoft.Maui.Controls.Switch
                            {
                                IsToggled = true,
                                IsEnabled = false
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Apply Query Attributes: " + ex.Message);
                    }
                }
                else
                {
                    this.AddSingleComponents();
                    try
                    {
                        Global.UpdateTextByKey(this.RecurringControl);
                        // Uses the part before the first '~' in DateDetails; for example "A~B"
                        // gives "A", and a value without '~' is used whole.
                        this.Line_StartDate.SetInputValue(this.RecurringControl.DateDetails.Split('~')[0]);
                        if (((TransferOverseasViewViewModel)BindingContext).IsRecurringTransfer)
                        {
                            this.GridDateItem.AddColumnConstraint(default(ColumnConstraint));
                        }
                        this.Line_PaymentMode.SetInputValue(((ViewModelBase)((TransferOverseasViewViewModel)BindingContext)).PaymentMode);
                        this.Line_SendDebitAdvice.IsToggleOn = ((TransferOverseasViewViewModel)BindingContext).SendDebitAdvice;
                        this.Line_PaymentMode_Custom.SetLabelValue(this.ChangeCurrency.SelectedItem.Btos<string>());
                        this.GridAmount.AddColumnConstraint(default(ColumnConstraint));
                        this.Line_AmountToTransfer.SetInputValue(((TransferOverseasViewViewModel)BindingContext).AmountToTransfer);
                        if (((TransferOverseasViewViewModel)BindingContext).IsCrossCurrency)
                        {
                            this.Line_CrossCurrency.SetLabelValue(this.CrossCurrencyDetails.SelectedItem.Btos<string>());
                            this.Line_ExchangeRate.SetInputValue(((TransferOverseasViewViewModel)BindingContext).ExchangeRate);
                            this.Line_Total.SetInputValue(((TransferOverseasViewViewModel)BindingContext).Total);
                            this.GridTotal.AddColumnConstraint(default(ColumnConstraint));
                            this.Line_CrossCurrency.AddColumnConstraint(default(ColumnConstraint));
                            this.Line_ExchangeRate.AddColumnConstraint(default(ColumnConstraint));
                        }
                        if (((TransferOverseasViewViewModel)BindingContext).IsSupportingDocuemnt)
                        {
                            this.Line_SupportingDocuments.SetLabelValue(((TransferOverseasViewViewModel)BindingContext).SupportingDocumentName.Decrypt());
                            this.Line_SupportingDocuments.AddColumnConstraint(default(ColumnConstraint));
                            this.Line_SupportingDocuments.AddRightView((View)new Microsoft.Maui.Controls.Switch
                            {
                                IsToggled = true,
                                IsEnabled = false
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Apply Query Attributes: " + ex.Message);
                    }
                }
                // When Global.WhatShowSections is null, a null array is passed.
                Global.ValidateAccessibility(this, Global.WhatShowSections?.ToArray());
            }
            else
            {
                // Without BackProcess, the form is loaded fresh instead of rebuilding the summary.
                this.LoadFormData();
            }
            // Registration runs for both branches on every non-empty query.
            PageEventRegistrar.Register("LOADED", TransferOverseasView_Loaded, TransferOverseasView_Unloaded, this);
        }
    }



    private void TabListingEditView_UnLoaded(object sender, EventArgs e)
    {
        _ = transaction["1439"];
        // BatchRef survives only if both batches have a matching entry: OurBatch needs key 1017
        // "104" with 1334 equal to key 1439, and OurSwiftBatch needs key 1017 "104" with 1334
        // equal to key 1440. If either has no match, the reference is cleared.
        if (Global.OurBatch.Any((BFDictionary<string, string> x) => x["1017"].Equals("104") && x["1334"].Equals(transaction["1439"])).Equals(false) || Global.OurSwiftBatch.Any((BFDictionary<string, string> x) => x["1017"].Equals("104") && x["1334"].Equals(transaction["1440"])).Equals(false))
        {
            ((TransferOverseasViewViewModel)BindingContext).BatchRef = "";
        }
    }



    private void TabListingEditView_Loaded(object sender, EventArgs e)
    {
        this.RecurringControl.PageNo = 2;
        // Visibility is re-read from key 1308 here because that key may have changed since the
        // constructor set it.
        this.RecurringControl.IsNoEndVisible = transaction["1308"].Equals("3");
    }


}
