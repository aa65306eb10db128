using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using Microsoft.Maui.Storage;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferLocalBank : IQueryAttributable
{
    #region Class Members Declaration

    private TransferLocalBankModel globalLocalBankModel;
    private ItemDescriptionModel globalItemDescriptionModel;
    public static TransferDomesticOperationsVM transferDomesticOperations = null;
    public static string source;
    public static bool IsSummaryAdded = false;
    public static string IsEdit = "";
    public static bool isImageAdded = false;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor for TransferLocalBank class
    /// </summary>
    public TransferLocalBank()
    {
        InitializeComponent();
        Initialize();
    }

    #endregion

    #region Methods

    #region Query Attribute Implementation

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Later blocks overwrite source, so the last matching key wins: IsEdit over viewFrom over
        // templateData over TransferModel.
        if (query.ContainsKey("TransferModel"))
        {
            globalLocalBankModel = (TransferLocalBankModel)query["TransferModel"];
            // A query with TransferModel must also carry a string "source" entry, or the cast of
            // its lookup fails.
            source = (string)query["source"];
        }
        if (query.ContainsKey("templateData"))
        {
            globalItemDescriptionModel = (ItemDescriptionModel)query["templateData"];
            source = "itemDescription";
        }

        if (query.ContainsKey("viewFrom"))
        {
            source = (string)query["viewFrom"];
        }


        if (query.ContainsKey("IsEdit"))
        {
            IsEdit = (string)query["IsEdit"];
            // An IsEdit query must also carry "source"; this overrides any viewFrom value set
            // above.
            source = (string)query["source"];
        }
    }

    #endregion

    #region Component Events 
    /// <summary>
    ///  The function Triggered when the page appear.
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // IsSummaryAdded is static, so its value can come from an earlier page instance.
        if (IsSummaryAdded)
        {
            painter.Drawable = new SignatureDrawable();
            graphicsView.IsEnabled = false;
        }

    }
    /// <summary>
    /// Event triggered when the back button is tapped.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The tapped event.</param>
    public async void Back_Button_Tapped(object sender, EventArgs e)
    {
       

    }

    /// <summary>
    /// Param sender Container control.
    /// Param e Touch Event
    /// This event is triggered when user taps on the document frame to browse for a document.
    /// </summary>


    public async void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
    {
        

    }

    /// <summary>
    /// This event is triggers when user will press on remove button to delete the uploaded document. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public async void DeleteUploadedDocument_Tapped(object sender, EventArgs e)
    {
        
    }
    #endregion

    #region Private Methods

    public async void BindPickLists()
    {
    }

    public void LoadControls()
    {
    }

    /// <summary>
    /// This function initialized all controls in page.
    /// </summary>
    public void Initialize()
    {
        DependencyService.Get<IScreenSecureService>().SetSecureMode();
        // The static operations object is replaced on every construction, so the newest page's
        // Navigation is the one shared.
        transferDomesticOperations = new(Navigation);
        TransferLocalBankModel transderModel = new(transferDomesticOperations);
        // Day first, two-digit day and month, four-digit year, from the device's local date.
        transderModel.StatusDate = DateTime.Today.ToString("dd/MM/yyyy");
        BindingContext = transderModel;
        // IsEdit is static, so it is cleared here to stop an earlier edit state reaching a new
        // page.
        IsEdit = "";
        LoadControls();
    }
    #endregion
    #endregion
}
