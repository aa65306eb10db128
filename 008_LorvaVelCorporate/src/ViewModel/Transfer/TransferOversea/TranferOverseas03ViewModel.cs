/*
 * Backs an overseas-transfer screen with bindable state for the source of funds, the relationship
 * with the receiver, supporting documents and image uploads, and each property raises change
 * notifications. Picking a source-of-funds item copies its text into SourceFund, leaves only the
 * matching option visible by rebuilding the items collection, and that rebuild recalculates the
 * popup height. One tap command, EntryTappedCommand, routes by control name: it focuses the tapped
 * entry, then opens or closes the SourceFundPopup. ProcessKeyTapped dereferences ContentPage
 * first, so ContentPage must be set before any tap arrives.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;

using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

using LorvaVel.Shared;
using Microsoft.Maui.ApplicationModel;
using Application = Microsoft.Maui.Controls.Application;
using Microsoft.Maui.Controls.Shapes;


namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    /// <summary>
    /// Holds one attached file: its name, its raw bytes and an image source for the preview;
    /// FileDataModel below has the same members but is a separate type, so ImageList cannot hold
    /// these.
    /// </summary>
    public class InternationalFileDataModel
    {
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }
        public ImageSource ImgSrc { get; set; }
    }
    public class TranferOverseas03ViewModel : ViewModelBase
    {
        public string SourceFundlist
        {
            get
            {
                return _SourceFundlist;
            }
            set
            {
                _SourceFundlist = value;
                OnPropertyChanged("SourceFundlist");
            }
        }
        public string _SourceFundlist = string.Empty;
        public string _OverseasSupportingDocs;
        public string OverseasSupportingDocs
        {
            get
            {
                return _OverseasSupportingDocs;
            }

            set
            {
                _OverseasSupportingDocs = value;
                OnPropertyChanged("OverseasSupportingDocs");
            }

        }
        public BFDictionary<string, string> _dict;
        public BFDictionary<string, string> dict
        {
            get
            {
                return _dict;
            }
            set
            {
                _dict = value;
                OnPropertyChanged("dict");
            }
        }
        public string _SupportDoc = string.Empty;
        public string SupportDoc
        {
            get
            {
                return _SupportDoc;
            }
            set
            {
                _SupportDoc = value;
                OnPropertyChanged("SupportDoc");
            }
        }
        private ImageSource _DocImage;
        public ImageSource DocImage
        {
            get
            {
                return _DocImage;
            }
            set
            {
                _DocImage = value;
                OnPropertyChanged("DocImage");
            }
        }
        public string _DocFileName = string.Empty;
        public string DocFileName
        {
            get
            {
                return _DocFileName;
            }
            set
            {
                _DocFileName = value;
                OnPropertyChanged("DocFileName");
            }
        }
        /// <summary>
        /// Used by ProcessKeyTapped to look up named controls, and the private setter means only
        /// this class can assign it.
        /// </summary>
        public ContentPage ContentPage { get; private set; }
        public ICommand EntryTappedCommand { get; private set; }

        public BFDictionary<string, string> Page01Properties { get; set; }
        public bool _isdocumentrequired { get; set; }

        /// <summary>
        /// Replacing the whole collection through the setter notifies bindings, while Add and
        /// Remove notify through the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<FileDataModel> _imageList = new ObservableCollection<FileDataModel>();
        public ObservableCollection<FileDataModel> ImageList
        {
            get
            {
                return _imageList;
            }
            set
            {
                _imageList = value;
                OnPropertyChanged("ImageList");
            }
        }

        private bool _cameraBtnVisible = true;
        public bool CameraBtnVisible
        {
            get
            {
                return _cameraBtnVisible;
            }
            set
            {
                _cameraBtnVisible = value;
                OnPropertyChanged("CameraBtnVisible");
            }
        }

        /// <summary>
        /// Holds upload tiles such as the placeholders that createCameraIcon builds.
        /// </summary>
        private ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
        public ObservableCollection<ImageUploadModel> imageCollection
        {
            get
            {
                return _imageCollection;
            }
            set
            {
                _imageCollection = value;
                OnPropertyChanged("imageCollection");
            }
        }

        /// <summary>
        /// This setter raises no PropertyChanged, unlike most properties here, so bindings pick up
        /// a replaced list only when they read it again.
        /// </summary>
        private IList<FileDataModel> _SelectedFileList = new List<FileDataModel>();
        public IList<FileDataModel> SelectedFileList
        {
            get
            {
                return _SelectedFileList;
            }
            set
            {
                _SelectedFileList = value;
            }
        }
        private IList<string> _filePlaceHolderList = new List<string>();
        public IList<string> FilePlaceHolderList
        {
            get
            {
                return _filePlaceHolderList;
            }
            set
            {
                _filePlaceHolderList = value;
            }
        }

        /// <summary>
        /// A plain public field with no notifications, separate from the SourceFundlist string
        /// property above.
        /// </summary>
        public IList<string> SourceFundList = new List<string>();

        private bool _IsDocumentUploaded;
        public bool IsDocumentUploaded
        {
            get
            {
                return _IsDocumentUploaded;
            }
            set
            {
                _IsDocumentUploaded = value;
                OnPropertyChanged("IsDocumentUploaded");
            }
        }


        /// <summary>
        /// Builds a placeholder tile for one upload slot that shows its glyph and hides the remove
        /// button; i becomes FrameID and pH becomes docplaceHolder, so callers can tell the slots
        /// apart, and hexValue is parsed by Color.FromArgb (for example "#0a3b7d").
        /// </summary>
        public ImageUploadModel createCameraIcon(string pH, int i, string iconValue, string hexValue)
        {
            var camera = new ImageUploadModel();
            camera.iconUnicode = iconValue;
            camera.boxColor = Color.FromArgb(hexValue);
            camera.boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style;
            camera.isGlyphVisible = true;
            camera.isremoveBtnVisible = false;
            camera.FrameID = i;
            camera.docplaceHolder = pH;
            return camera;
        }

        /// <summary>
        /// Its ValidationMessage is filled in by the constructor from a formatted resource string.
        /// </summary>
        private PropertyBase _relWithReceiver = new PropertyBase();
        public PropertyBase RelWithReceiver
        {
            get { return _relWithReceiver; }
            set
            {
                _relWithReceiver = value;
                OnPropertyChanged("RelWithReceiver");
            }
        }

        private double _SourceFundPopupHeight;
        public double SourceFundPopupHeight
        {
            get { return _SourceFundPopupHeight; }
            set
            {
                _SourceFundPopupHeight = value;
                OnPropertyChanged("SourceFundPopupHeight");
            }

        }
        private PropertyBase _sourceFund = new PropertyBase();
        public PropertyBase SourceFund
        {
            get { return _sourceFund; }
            set
            {
                _sourceFund = value;
                OnPropertyChanged("SourceFund");
            }
        }

        private ObservableCollection<PopupDropDownModel> _SourceFundItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> SourceFundItemsSource
        {
            get { return _SourceFundItemsSource; }
            set
            {
                _SourceFundItemsSource = value;

                // The height is recomputed from whichever collection is assigned, so the rebuild
                // in UpdateSourceFundList also resizes the popup.
                SourceFundPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("SourceFundItemsSource");
            }
        }
        private PopupDropDownModel _SourceFundItemSelected = new PopupDropDownModel();
        public PopupDropDownModel SourceFundItemSelected
        {
            get { return _SourceFundItemSelected; }
            set
            {
                // UpdateSourceFundList runs before SourceFund.Value is set. When value is null,
                // SourceFund.Value keeps its earlier text, so IsFieldLabelVisible follows that
                // earlier text rather than turning off.
                _SourceFundItemSelected = value;
                UpdateSourceFundList(value);
                if (value != null)
                {
                    SourceFund.Value = value.OptionText;
                }
                // Example: selecting an option whose OptionText is "Salary" sets SourceFund.Value
                // to "Salary", and the label becomes visible; whitespace-only text keeps it
                // hidden.
                IsFieldLabelVisible = !String.IsNullOrWhiteSpace(_sourceFund.Value);
                OnPropertyChanged("SourceFundItemSelected");
            }

        }

        /// <summary>
        /// Does nothing when ci is null or when no option shares its OptionValue. Otherwise it
        /// copies the options into a new collection holding the same item objects, sets IsVisible
        /// on each, and assigns the copy through the property to raise a notification and resize
        /// the popup. Example: with options A, B and C, selecting B leaves only B visible.
        /// </summary>
        private void UpdateSourceFundList(PopupDropDownModel ci)
        {
            if (ci != null && SourceFundItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var c = new ObservableCollection<PopupDropDownModel>(SourceFundItemsSource);
                foreach (var e in c)
                {
                    e.IsVisible = ci.OptionValue.Equals(e.OptionValue);
                }
                SourceFundItemsSource = c;
            }
        }

        public TranferOverseas03ViewModel()
        {

            // Sets the header and the navigation colours, wires the tap command, and builds the
            // relationship field's validation message by inserting
            // AppUtility.AllowedSpecialSymbols into the resource text.
            HeaderText = BankFlexResx.label_transfer_overseas;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
            string errMsg1 = string.Format(BankFlexResx.overseas_input_validation_error, AppUtility.AllowedSpecialSymbols);
            RelWithReceiver.ValidationMessage = errMsg1;
        }

        /// <summary>
        /// Async void, so the command does not await it. It looks up the popup before branching,
        /// which lets every branch hide it, and a null or empty key does nothing.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {

            var sp = ContentPage.FindByName<PopupDropDown>("SourceFundPopup");
            if (!(string.IsNullOrEmpty(k)))
            {
                // The source-of-funds dropdown reveals its hidden inner CustomEntry, focuses it
                // and then opens the popup.
                if (k == "ddlSourceFund")
                {
                    var e = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = e.FindByName<CustomEntry>("customDropdown");
                    var sl = e.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        // Focus and the popup steps go through MainThread.BeginInvokeOnMainThread,
                        // so these UI calls run on the UI thread.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (sp != null)
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The screen is captured before the popup appears and is handed over
                            // as its backdrop image; BlurImage then asks the popup to blur it.
                            var barImg = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            sp.ImgBAr = barImg;
                            sp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                            sp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                }
                else if (k == "txtRelwithReceiver")
                {
                    // The relationship field is focused in the same way, and any open
                    // source-of-funds popup is closed so the two do not overlap.
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ce = e.FindByName<CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    IsPopUpDropDownOpen = false;
                    if (sp != null)
                        sp.IsVisible = false;
                }
                else
                {
                    // Any other key simply closes the popup and clears the open flag.
                    IsPopUpDropDownOpen = false;
                    if (sp != null)
                        sp.IsVisible = false;
                }

            }
        }
    }

    /// <summary>
    /// The element type for ImageList and SelectedFileList, holding a file's name, its bytes and a
    /// preview image source.
    /// </summary>
    public class FileDataModel
    {
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }
        public ImageSource ImgSrc { get; set; }
    }
}
