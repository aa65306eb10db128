/*
 * Drives a popup where the user picks a statement period, a download format and a page size, then
 * raises OnDownloadTapped with those choices or OnDownloadCancel. Period and format live in two
 * string fields that InitializePopup resets to "-1" (no period) and "pdf", while the page size is
 * read from the pageSize input, which PageSizeSelectedItemChange fills from the pageSizePopup
 * list. Tapping a period frame swaps which of that row's two radio images is shown and turns the
 * download button text from warmGrey to softBlue. btnDownload_Clicked builds DownloadEventArgs
 * only once a period and a page size are both set.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.CustomEventArgs;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountStatementPopup : ContentView
{
    /// <summary>
    /// Raised with the cancel button's sender and args; nothing here hides or resets the popup, so
    /// the subscriber has to.
    /// </summary>
    public EventHandler OnDownloadCancel;

    /// <summary>
    /// Raised only from btnDownload_Clicked, carrying the chosen period, format and page-size text.
    /// </summary>
    public EventHandler<DownloadEventArgs> OnDownloadTapped;

    /// <summary>
    /// Holds the ClassId of the tapped period frame, "0" to "3"; "-1" means none chosen yet and
    /// blocks the download.
    /// </summary>
    private string _statementPeriod = "-1";
    /// <summary>
    /// Either "pdf" or "xls", set by the format frames or by the pdf and excel buttons.
    /// </summary>
    private string _downloadFormat = "pdf";
    private PropertyBase _PageSize = new PropertyBase();

    public AccountStatementPopup()
    {
        InitializeComponent();
        InitializePopup();
    }

    /// <summary>
    /// Puts every period row back to its unselected image (radio_N_0 shown, radio_N_1 hidden),
    /// resets period and format, greys the download text and highlights the PDF frame. Each call
    /// attaches PageSizeSelectedItemChange to pageSizePopup again, so after several calls that
    /// handler runs once per call.
    /// </summary>
    public void InitializePopup()
    {
        radio_0_0.IsVisible = true;
        radio_1_0.IsVisible = true;
        radio_2_0.IsVisible = true;
        radio_3_0.IsVisible = true;

        radio_0_1.IsVisible = false;
        radio_1_1.IsVisible = false;
        radio_2_1.IsVisible = false;
        radio_3_1.IsVisible = false;

        _downloadFormat = "pdf";
        _statementPeriod = "-1";

        btnCancel.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
        btnDownload.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["warmGrey"];

        pageSizePopup.SelectedItemChange += PageSizeSelectedItemChange;

        ChangeDownloadTypeFrameStyle("pdf");
    }


    /// <summary>
    /// Raises PropertyChanged on set; btnDownload_Clicked takes the page size from
    /// pageSize.InputText, not from this property.
    /// </summary>
    public PropertyBase PageSize
    {
        get => _PageSize;

        set
        {
            _PageSize = value;
            OnPropertyChanged(nameof(PageSize));
        }
    }

    /// <summary>
    /// Copies the popup's chosen OptionValue into the pageSize input; a null or empty value leaves
    /// the previous text in place.
    /// </summary>
    private void PageSizeSelectedItemChange()
    {
        if (!string.IsNullOrEmpty(pageSizePopup.PopupSelectedItem.OptionValue))
        {
            pageSize.InputText = pageSizePopup.PopupSelectedItem.OptionValue;
        }
    }

    /// <summary>
    /// Only Frames whose ClassId is "pdf" or "xls" change the format; any other sender or ClassId
    /// is ignored.
    /// </summary>
    private void DownloadFormat_Tapped(object sender, EventArgs e)
    {
        var widget = sender as Frame;
        if (widget != null)
        {
            switch (widget.ClassId)
            {
                case "pdf":
                    ChangeDownloadTypeFrameStyle(widget.ClassId);
                    _downloadFormat = widget.ClassId;
                    break;

                case "xls":
                    ChangeDownloadTypeFrameStyle(widget.ClassId);
                    _downloadFormat = widget.ClassId;
                    break;
            }
        }
    }

    /// <summary>
    /// Gives the chosen format's frame the lipstick background and a white label, and makes the
    /// other frame transparent with a warmGrey label; any other type changes nothing.
    /// </summary>
    private void ChangeDownloadTypeFrameStyle(string type)
    {
        switch (type)
        {
            case "pdf":
                {
                    framePDF.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

                    frameXLS.BackgroundColor = Colors.Transparent;

                    lblPDF.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
                    lblXLS.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["warmGrey"];
                }
                break;

            case "xls":
                {
                    framePDF.BackgroundColor = Colors.Transparent;

                    frameXLS.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

                    lblPDF.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["warmGrey"];
                    lblXLS.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
                }
                break;
        }
    }

    /// <summary>
    /// Each case shows radio_N_1 and hides radio_N_0 for the tapped row N and restores every other
    /// row, so one row looks selected. For example, tapping the frame with ClassId "2" shows
    /// radio_2_1, sets _statementPeriod to "2" and turns the download text softBlue. Other ClassIds
    /// change nothing.
    /// </summary>
    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var widget = sender as Frame;
        if (widget != null)
        {
            switch (widget.ClassId)
            {
                case "0":
                    {
                        radio_0_0.IsVisible = false;
                        radio_0_1.IsVisible = true;

                        radio_1_0.IsVisible = true;
                        radio_1_1.IsVisible = false;

                        radio_2_0.IsVisible = true;
                        radio_2_1.IsVisible = false;

                        radio_3_0.IsVisible = true;
                        radio_3_1.IsVisible = false;

                        _statementPeriod = widget.ClassId;
                        ChangeButtonStyle();
                    }
                    break;

                case "1":
                    {
                        radio_0_0.IsVisible = true;
                        radio_0_1.IsVisible = false;

                        radio_1_0.IsVisible = false;
                        radio_1_1.IsVisible = true;

                        radio_2_0.IsVisible = true;
                        radio_2_1.IsVisible = false;

                        radio_3_0.IsVisible = true;
                        radio_3_1.IsVisible = false;

                        _statementPeriod = widget.ClassId;
                        ChangeButtonStyle();
                    }
                    break;

                case "2":
                    {
                        radio_0_0.IsVisible = true;
                        radio_0_1.IsVisible = false;

                        radio_1_0.IsVisible = true;
                        radio_1_1.IsVisible = false;

                        radio_2_0.IsVisible = false;
                        radio_2_1.IsVisible = true;

                        radio_3_0.IsVisible = true;
                        radio_3_1.IsVisible = false;

                        _statementPeriod = widget.ClassId;
                        ChangeButtonStyle();
                    }
                    break;

                case "3":
                    {
                        radio_0_0.IsVisible = true;
                        radio_0_1.IsVisible = false;

                        radio_1_0.IsVisible = true;
                        radio_1_1.IsVisible = false;

                        radio_2_0.IsVisible = true;
                        radio_2_1.IsVisible = false;

                        radio_3_0.IsVisible = false;
                        radio_3_1.IsVisible = true;

                        _statementPeriod = widget.ClassId;
                        ChangeButtonStyle();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Signals that the download button is usable once a period is picked; the colours stay until
    /// InitializePopup runs again.
    /// </summary>
    private void ChangeButtonStyle()
    {
        btnCancel.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
        btnDownload.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {
        OnDownloadCancel?.Invoke(sender, e);
    }

    private void btnDownload_Clicked(object sender, EventArgs e)
    {
        // Requires a subscriber, a period other than "-1" and non-empty page-size text; if any is
        // missing the tap does nothing and shows no message.
        if (OnDownloadTapped is not null && _statementPeriod != "-1" && !string.IsNullOrEmpty(pageSize.InputText))
        {
            DownloadEventArgs f = new DownloadEventArgs()
            {
                StatementPeriod = _statementPeriod,
                DownloadFormat = _downloadFormat,
                PageSize = pageSize.InputText
            };

            OnDownloadTapped.Invoke(sender, f);
        }
    }

    /// <summary>
    /// Sets the format without calling ChangeDownloadTypeFrameStyle, so the PDF and XLS frames keep
    /// their current highlight.
    /// </summary>
    private void btnPdf_Clicked(object sender, EventArgs e)
    {
        _downloadFormat = "pdf";
    }

    private void btnExcel_Clicked(object sender, EventArgs e)
    {
        _downloadFormat = "xls";
    }

    /// <summary>
    /// Shows the page-size list on the main thread; AbsoluteLayoutTapGestureRecognizer_Tapped hides
    /// it again.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            pageSizePopup.IsVisible = true;
        });
    }

    /// <summary>
    /// Hides the page-size list without touching pageSize, so closing it this way keeps the current
    /// text.
    /// </summary>
    private void AbsoluteLayoutTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        pageSizePopup.IsVisible = false;
    }
}
