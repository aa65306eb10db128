/*
 * Loads an instruction's authorisation history and opens a filter pop-up prefilled with its
 * instruction id. ApplyQueryAttributes reads "Instruction_id" from the navigation query, passes a
 * model to the view model, then calls ApplyFilters to set up and show the pop-up. When the pop-up
 * raises its filter event, the handler builds a model from the chosen status and header text and
 * reloads the view model. Each time, the page's outer container takes the pop-up container's
 * opacity.
 */
using LorvaVel.Corporate.ViewModel.Authorization;
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Common;
//using LorvaVel.Shared.ViewModel; // namespace not in this program
//using DraraRiaCorporate.DataModel; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;

public partial class InstructionAuthorisationHistory : ContentPage, IQueryAttributable
{

    #region Properties  
    /// <summary>
    /// The view model lives in BindingContext, so assigning it also rebinds the XAML.
    /// </summary>
    InstructionAuthorisationHistoryViewModel viewModel { get => (InstructionAuthorisationHistoryViewModel)BindingContext; set => BindingContext = value; }
    InstructionAuthorisationHistoryModel _modelDetail = new InstructionAuthorisationHistoryModel();
    #endregion

    #region Constructor  
    public InstructionAuthorisationHistory()
    {
        InitializeComponent();
        viewModel = new InstructionAuthorisationHistoryViewModel();
    }
    #endregion

    #region Method   
    /// <summary>
    /// To Populate the queried data in cached listview.
    /// </summary>
    /// <param name="query"></param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
       if (query != null)
        {
          
            // A missing "Instruction_id" key throws KeyNotFoundException; a null value becomes an
            // empty string through Convert.ToString.
            InstructionAuthorisationHistoryModel _modelDetail = new InstructionAuthorisationHistoryModel()
            {
                InstIdentification = Convert.ToString(query["Instruction_id"]),
   
            };
   
            viewModel.ApplyQueryAttributes(_modelDetail);
            // The view model gets the model before the pop-up is shown.
            ApplyFilters(_modelDetail);
        }
    }

    /// <summary>
    /// To Populate the queried data in cached listview.
    /// </summary>
    public void ApplyFilters(InstructionAuthorisationHistoryModel _model)
    {
        string title = string.Empty;
        string Status = null;
        string data = string.Empty;
        if (!string.IsNullOrWhiteSpace(_model.InstIdentification))
        {
            data = _model.InstIdentification;
            title = "Instruction_id:";

        }
        if (!string.IsNullOrWhiteSpace(Status))
        {
            data = _model.TrackingStatus;

            title = "Status:";
        }
      

        // A blank or whitespace id leaves the pop-up closed and the header label as it was.
        if (!string.IsNullOrWhiteSpace(data))
        {
            _dynamicPopUp.HeaderText =  title;
            _dynamicPopUp.txtHeaderText.Text = data;
            _dynamicPopUp.useCase = title;
            // Earlier filter choices are cleared before the pop-up opens.
            _dynamicPopUp.ClearApplyFilters();
            _dynamicPopUp.Isvisible = true;
            OuterContainer.Opacity = _dynamicPopUp.OuterContainer.Opacity;
            if (lblHeader.IsVisible == true)
                lblHeader.IsVisible = false;
        }
    }

    /// <summary>
    /// _dynamicPopUp_FilterRecord
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _dynamicPopUp_FilterRecord(object sender, EventArgs e)
    {
        // Event args that are not FilterData are ignored.
        if (e is FilterData recordData)
        {
            if (recordData != null)
            {
                var _model = new InstructionAuthorisationHistoryModel
                {              
                    TrackingStatus = recordData.FilterLocalValue,
                    InstIdentification = recordData.txtHeaderText.Text
                };

                if (_model != null)
                {
                    OuterContainer.Opacity = _dynamicPopUp.OuterContainer.Opacity;
                    // Filter reloads use the same view-model entry point as navigation.
                    viewModel.ApplyQueryAttributes(_model);
                }
            }
        }
    }
    #endregion
}
