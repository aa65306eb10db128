/*
 * Handles the beneficiary-lookup result and the single supporting-document slot on the transfer
 * payment page. The lookup callback fills the receiver fields, then either requests the transfer
 * fee or hides the loader. The upload slots live in vm.imageCollection, and the picked files live
 * in vm.SelectedFileList. Browsing first records the tapped frame's ClassId and then runs the
 * picker. The chosen file is checked for name pattern, extension and size, and it replaces the
 * slot's placeholder with a preview. Deleting matches the preview's btnClassID to a file name and
 * restores the placeholder. Most paths end by recomputing vm.IsButtonEnable through ValidateForm.
 */
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Text.RegularExpressions;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

public partial class Payment : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Handles the list of result dictionaries from the beneficiary-name lookup. Only the first
    /// entry whose "1017" field is "47" is used. It fills the receiver fields when that entry's
    /// "2082" is "ACTIVE" and "1051" is non-empty, and otherwise marks the account number invalid.
    /// </summary>
    public void NativeMBGetBeneficiaryNameResult(IList<BFDictionary<string, string>> rlist)
    {
        var mbDictiobaryResult = rlist;
        // The retrieval flag is cleared before any checks, so every outcome, including an
        // exception result, ends the pending state.
        isBeneficiaryNameBeingRetrieved = false;   
        if (Utility.CheckForException(mbDictiobaryResult, this))
        {
            // A missing "1017" key in any entry makes this indexer throw before the try block
            // below is reached.
            if (mbDictiobaryResult.Any(x => x["1017"].Equals("47")))
            {
                try
                {
                    var response = mbDictiobaryResult.First(x => x["1017"].Equals("47"));
                    if ("ACTIVE".Equals(response["2082"]) && !string.IsNullOrEmpty(response["1051"]))
                    {
                        vm.ReceiverName.Value = response["1051"];
                        vm.ReceiverCurrency.Value = Convert.ToString(response["1043"]);
                        vm.ReceiverBranchCode.Value = response["1047"];
                        vm.CRIndicator.Value = response["1206"];
                        vm.RecieverAccntNumberValidation.IsNotValid = false;
                        // The submit button state is recomputed only after the account is marked
                        // valid, so ValidateForm sees the new receiver data.
                        vm.IsButtonEnable = ValidateForm();
                        // The fee is requested only when a transaction bundle or fList exists; in
                        // that branch the loader is not hidden here.
                        if (vm.TransBundle is not null || fList is not null)
                        {
                            GetTransferFeeAmount();
                        }
                        else
                        {
                            // Every non-fee path hides the loader on the main thread after a 100
                            // ms delay, with the same pattern as each branch below.
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                await Task.Delay(100);
                                AppUtility.BankflexUtilityImpl?.HideLoader();
                            });
                        }
                    }
                    else
                    {
                        // A rejected entry clears the name and currency so stale values from an
                        // earlier lookup do not stay on screen.
                        vm.ReceiverCurrency.Value = string.Empty;
                        vm.ReceiverName.Value = string.Empty;
                        vm.RecieverAccntNumberValidation.IsNotValid = true;
                        vm.IsButtonEnable = ValidateForm();
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(100);
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                        });
                    }
                }
                catch (Exception ex)
                {
                    vm.IsButtonEnable = ValidateForm();
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(100);
                        AppUtility.BankflexUtilityImpl?.HideLoader();
                    });
                }
            }
            else
            {
                vm.IsButtonEnable = ValidateForm();
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(100);
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                });
            }
        }
        else
        {
            vm.IsButtonEnable = ValidateForm();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(100);
                AppUtility.BankflexUtilityImpl?.HideLoader();
            });
        }
    }

    private void DeleteUploadedDocument_Tapped(object sender, EventArgs e)
    {
        // The handler continues only when EventDebouncer.ShouldBounce returns true for this
        // button's Id, so it filters repeated taps.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        Button tappedButton = (Button)sender;
        // The preview's btnClassID holds the file name set in CreateNewImagePreview, so it
        // identifies both the slot and the stored file.
        var listitem = vm.imageCollection.Where(itm => itm.btnClassID == tappedButton.ClassId).FirstOrDefault();
        if (listitem != null)
        {
             MaxUploadFileSizeError.IsVisible = false;
            int index = vm.SelectedFileList.IndexOf(vm.SelectedFileList.Where(x => x.FileName.Equals(listitem.btnClassID)).SingleOrDefault());
            vm.SelectedFileList.RemoveAt(index);
            vm.imageCollection.Remove(listitem);
            // FrameID is 1-based, so the placeholder goes back at FrameID - 1 with the matching
            // label. For example, FrameID 1 is reinserted at index 0 with FilePlaceHolderList[0].
            vm.imageCollection.Insert(Convert.ToInt32(listitem.FrameID) - 1, vm.CreateCameraIcon(vm.FilePlaceHolderList[Convert.ToInt32(listitem.FrameID) - 1], Convert.ToInt32(listitem.FrameID), IconFont.attachFile, "#0c00ff"));
            selected_doc = vm.SelectedFileList.Count;
            vm.IsButtonEnable = ValidateForm();
        }
    }

    private void BrowseDocuments_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
        {
            return;
        }
        // The frame's ClassId is saved in a field because the async browse reads it later, after
        // the picker returns.
        _browseDocumentClassId = (sender as Frame).ClassId;
        try
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Earlier selections are cleared only once a new file is accepted, so
                // ShowSelectedDocument checks for duplicates against an empty list.
                await ExecuteBrowseAfterPermissionCheck();
            });
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Runs the file picker and validates the chosen file in order: presence of content, name
    /// pattern, extension, then size. Only a file that passes every check is shown in the tapped
    /// slot.
    /// </summary>
    private async Task ExecuteBrowseAfterPermissionCheck()
    {
        try
        {
            IDictionary<string, object> result = await AppUtility.PickFileAsync();
            // Session timeout tracking restarts after the picker returns, even when the user
            // cancelled with a null result.
            AppUtility.StartSessionTimeoutTracking();
            if (result == null)
            {
                return;
            }
            var currentPage = AppUtility.GetCurrentPageAsContentPage();
            // An empty result, or one without non-null bytes under "b", is reported as no file
            // specified.
            if (result.Count() == 0 || (result != null && result.ContainsKey("b") ? result["b"] : null) == null)
            {
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_file_specified_message, BankFlexResx.btnOk, null, null, true, true, null,"");
                return;
            }
            string fileName = result["n"] as string;
            string filePath = result["p"] as string;
            byte[] fileContent = result.ContainsKey("b") ? (byte[])result["b"] : null;
            // The configured limit is multiplied by 1,000,000, so a limit of 5 allows at most
            // 5,000,000 bytes.
            long maximumFileSize = Convert.ToInt64(maxUploadDocumentSize) * 1000000L;
            if (string.IsNullOrEmpty(fileName))
            {
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_file_specified_message, BankFlexResx.btnOk, null, null, true, true, null, "");
                return;
            }
            // The name is cut at the first dot, so "scan.v2.pdf" is matched as "scan".
            var fileNameWithoutExtn = fileName.IndexOf('.') >= 0 ? fileName.Substring(0, fileName.IndexOf('.')) : fileName;
            // Rewrites the configured file-name rule into the body of a regex character class by
            // stripping its outer markers and escaping brackets, dots, dashes, parentheses and \p{
            // categories.
            String spclChars = AppUtility.SUPPORTING_DOCUMENT_FILE_NAME_REGEX.Replace("@[--", "").Replace("--]", "").Replace("p{", "\\p{").Replace("[", "\\[").Replace("]", "\\]").Replace(".", "\\.").Replace("(-)", "\\-").Replace("()", "\\(\\)").Replace("'", "(')");
            string pattern = @"^([" + spclChars + @"]*)$";
            // Spaces are removed before matching, so they are accepted in any position of the
            // name.
            if (Regex.IsMatch(fileNameWithoutExtn.Replace(" ", string.Empty), pattern))
            {
                // GetExtension takes the text after the last dot, so "scan.v2.pdf" yields "pdf".
                var fileExtn = System.IO.Path.GetExtension(fileName).Replace(".", "");
                if (string.IsNullOrEmpty(fileExtn))
                {
                    AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_file_specified_message, BankFlexResx.btnOk, null, null, true, true, null, "");
                    return;
                }
                // The extension comparison is case-insensitive, so "PDF" matches an allowed "pdf".
                if (vm.ContractDocumentAllowedExtensions.Any(x => fileExtn.Equals(x, StringComparison.OrdinalIgnoreCase)))
                {
                    FilesDataModel fileModel = new()
                    {
                        FileName = fileName,
                        FileContent = fileContent,
                    };
                    // The size check runs before the file is added. An oversized file is not
                    // added and the current selection stays as it was.
                    if (fileContent.Length > maximumFileSize)
                    {
                        MaxUploadFileSizeError.IsVisible = true;
                        MaxUploadFileSizeError.Text = string.Format(BankFlexResx.File_Size_ErrorMsg, maxUploadDocumentSize);
                        vm.IsButtonEnable = ValidateForm();
                        return;
                    }
                    MaxUploadFileSizeError.IsVisible = false;
                    // The page keeps one selected document; a newly accepted file replaces the
                    // earlier entry in SelectedFileList.
                    if (vm.SelectedFileList != null && vm.SelectedFileList.Count > 0)
                    {
                        vm.SelectedFileList.Clear();
                    }
                    var isDuplicateFileExist = ShowSelectedDocument(fileModel, _browseDocumentClassId);
                    if (isDuplicateFileExist)
                    {
                        AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.cd_file_exists, BankFlexResx.btnOk, null, null, true, true, null, "");
                    }
                    vm.IsButtonEnable = ValidateForm();
                    return;
                }
                else
                {
                    AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.allowed_file_type_message + " " + string.Join(",", vm.ContractDocumentAllowedExtensions), BankFlexResx.btnOk, null, null, true, true, null, "");
                    return;
                }
            }
            else
            {
                // A name that fails the pattern shows the configured rule text inside the
                // localized mismatch message.
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), string.Format(AppUtility.GetResource("file_name_regex_mismatched_message"), AppUtility.SUPPORTING_DOCUMENT_FILE_NAME_REGEX), BankFlexResx.btnOk, null, null, true, true, null, "");
            }
        }
        finally
        {
            // The finally block runs on every return above, including the silent return on a null
            // picker result.
            ValidateForm();
        }
    }

    /// <summary>
    /// Shows a fixed storage-access-denied alert and restarts session timeout tracking.
    /// </summary>
    private async Task DenyBrowseAfterPermissionCheck()
    {
        try
        {
            AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), "Access to storage is denied. Kindly go to settings for app and allow and try again.", BankFlexResx.btnOk, null, null, true, true, null,"");
            AppUtility.StartSessionTimeoutTracking();
        }
        finally
        {
            ValidateForm();
        }
    }

    /// <summary>
    /// Compares names exactly and case-sensitively; the file is added and its preview built only
    /// when no stored file has the same name. Returns true for a duplicate.
    /// </summary>
    private bool ShowSelectedDocument(FilesDataModel f, string classID)
    {
        bool isDuplicateFileExist = false;
        foreach (var file in vm.SelectedFileList)
        {
            if (f.FileName.Equals(file.FileName))
            {
                isDuplicateFileExist = true;
            }
        }
        if (!isDuplicateFileExist)
        {
            vm.SelectedFileList.Add(f);
            CreateSelectedDocView(f, classID);
            selected_doc = vm.SelectedFileList.Count;
            vm.IsButtonEnable = ValidateForm();
        }
        return isDuplicateFileExist;
    }

    /// <summary>
    /// Swaps the placeholder slot whose FrameID equals classID for a preview of the file, at index
    /// classID - 1.
    /// </summary>
    private void CreateSelectedDocView(FilesDataModel docFile, string classID)
    {
        byte[] imageAsBytes = docFile.FileContent;
        // Without content bytes, vm.DocImage keeps its previous value, so the preview can show an
        // earlier image.
        if (imageAsBytes is not null)
        {
            // The factory builds a new MemoryStream on each call, so the image can be reloaded
            // from the same bytes.
            vm.DocImage = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
        }
        vm.DocFileName = docFile.FileName;
        var removableItem = vm.imageCollection.Where(x => x.FrameID.Equals(Convert.ToInt32(classID))).SingleOrDefault();
        int itemIndex = vm.imageCollection.IndexOf(removableItem);

        vm.imageCollection.RemoveAt(itemIndex);
        vm.imageCollection.Insert(Convert.ToInt32(classID) - 1, CreateNewImagePreview(classID));
        // ItemsSource is assigned again after the remove and insert so the view reflects the
        // replaced slot.
        uploadCollectionView.ItemsSource = vm.imageCollection;
    }

    /// <summary>
    /// Builds the preview item for a filled slot. FrameID keeps the slot number, and btnClassID and
    /// the placeholder text carry the file name used later by deletion.
    /// </summary>
    private ImageUploadModel CreateNewImagePreview(string classID)
    {
        ImageUploadModel item = new()
        {
            FrameID = Convert.ToInt32(classID),
            iconUnicode = IconFont.attachFile,
            btnClassID = vm.DocFileName,
            docplaceHolder = vm.DocFileName,
            boxColor = Color.FromHex("#FFf0f0f5"),
            isGlyphVisible = false,
            imgIcon = vm.DocImage,
            boxStyle = Application.Current.Resources["upload_image_preview"] as Style,
            isremoveBtnVisible = true
        };
        return item;
    }

    /// <summary>
    /// Resets and rebuilds the upload section: allowed extensions from the comma-separated format
    /// setting, the info text, and one placeholder slot labelled with "doc_label". It then sizes
    /// the collection view by slot count and platform.
    /// </summary>
    public void PopulateSupportingDocument()
    {
        vm.IsDocumentUpload = false;
        vm.imageCollection.Clear();
        vm.FilePlaceHolderList.Clear();
        vm.ContractDocumentAllowedExtensions.Clear();
        vm.UploadDocumentInfoText = "";
        if (!string.IsNullOrEmpty(documentSupportedFileFormat))
        {
            // Extensions are added as split, without trimming, so a format string like "pdf, jpg"
            // stores " jpg" with a leading space.
            foreach (var extn in documentSupportedFileFormat.Split(','))
            {
                vm.ContractDocumentAllowedExtensions.Add(extn);
            }
        }
        // The info text combines the amount threshold in the base currency, the formats joined
        // with ", ", and the size limit message.
        vm.UploadDocumentInfoText = $"{BankFlexResx.New_transfer_Supp_Doc_type} {documentValidationAmount} {AppUtility.BaseCurrency}. {string.Format(BankFlexResx.New_transfer_Supp_Doc_type2, documentSupportedFileFormat.Replace(",", ", "))} {string.Format(BankFlexResx.File_Size_ErrorMsg, maxUploadDocumentSize)}";

        string[] documents = vm.SupportDoc.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
        vm.IsDocumentUpload = true;
        vm.FilePlaceHolderList.Add(AppUtility.GetResource("doc_label"));
        docCount = 0;
        ObservableCollection<ImageUploadModel> collection = new();
        // Slot numbers start at 1 to match the FrameID - 1 index arithmetic used for insertion and
        // deletion.
        foreach (var documentPlaceholder in vm.FilePlaceHolderList)
        {
            docCount++;
            collection.Add(vm.CreateCameraIcon(documentPlaceholder, docCount, IconFont.attachFile, "#f0f0f5"));
        }
        vm.imageCollection = collection;

        if (vm.imageCollection is not null && vm.imageCollection.Count > 0)
        {
            int numOfItemsInCollection = vm.imageCollection.Count();

            // Heights step at up to 3, 4 to 6, and more than 6 slots; with the single slot created
            // above, Android gets 200 and other platforms get 160.
            if (AppUtility.CurrentDevicePlatform.Equals(DevicePlatform.Android.ToString()))
            {
                if (numOfItemsInCollection <= 3)
                {
                    uploadCollectionView.HeightRequest = 200;
                }
                else if (numOfItemsInCollection > 3 && numOfItemsInCollection <= 6)
                {
                    uploadCollectionView.HeightRequest = 310;
                }
                else
                {
                    uploadCollectionView.HeightRequest = 460;
                }
            }
            else
            {
                if (numOfItemsInCollection <= 3)
                {
                    uploadCollectionView.HeightRequest = 160;
                }
                else if (numOfItemsInCollection > 3 && numOfItemsInCollection <= 6)
                {
                    uploadCollectionView.HeightRequest = 340;
                }
                else
                {
                    uploadCollectionView.HeightRequest = 460;
                }
            }
        }

    }
}
