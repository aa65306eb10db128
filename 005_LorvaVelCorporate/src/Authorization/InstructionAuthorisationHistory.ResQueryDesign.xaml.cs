#nullable enable
using System;
using System.Collections.Generic;
//using LorvaVel.Corporate.Services; // namespace not in this program
using System.Linq;
using System.Text.Json;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Authorization;

public partial class InstructionAuthorisationHistory : ContentPage, IQueryAttributable
{
    /// <summary>
    /// This is an expression-bodied property, so every read builds a new DataTemplate.
    /// </summary>
    private static DataTemplate HistoryItemTemplate => new DataTemplate(() =>
    {
        var circle = new Border
        {
            WidthRequest = 36,
            HeightRequest = 36,
            StrokeShape = new Ellipse()
        };
        circle.SetBinding(VisualElement.BackgroundColorProperty, nameof(InstructionAuthorisationHistoryModel.CircleColor));

        var versionLabel = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        versionLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.InstructionVersion));
        circle.Content = versionLabel;

        var stageLabel = new Label();
        stageLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.Stage));

        var makeOrAuthoriserLabel = new Label();
        makeOrAuthoriserLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.MakeOrAuthoriserLabel));

        var makeOrAuthoriser = new Label();
        makeOrAuthoriser.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.MakeOrAuthoriser));

        var dateTimeLabel = new Label();
        dateTimeLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.DateTimeLabel));

        var dateTime = new Label();
        dateTime.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.DateTime));

        var statusLabel = new Label();
        statusLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.StatusLabel));

        var status = new Label();
        status.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.Status));

        var reasonLabel = new Label();
        reasonLabel.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.ReasonLabel));
        // The reason label and its value share one visibility binding, so they always show or hide
        // together.
        reasonLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(InstructionAuthorisationHistoryModel.IsReasonVisible));

        var reason = new Label();
        reason.SetBinding(Label.TextProperty, nameof(InstructionAuthorisationHistoryModel.Reason));
        reason.SetBinding(VisualElement.IsVisibleProperty, nameof(InstructionAuthorisationHistoryModel.IsReasonVisible));

        var details = new VerticalStackLayout
        {
            Children =
            {
                stageLabel,
                makeOrAuthoriserLabel,
                makeOrAuthoriser,
                dateTimeLabel,
                dateTime,
                statusLabel,
                status,
                reasonLabel,
                reason
            }
        };

        // Each row puts the coloured version circle beside a stack of label and value pairs, in
        // fixed display order.
        return new HorizontalStackLayout
        {
            Spacing = 10,
            Children = { circle, details }
        };
    });

    /// <summary>
    /// Navigation hands over the "Res" query value as object; a missing key falls back to "", so it
    /// lands in the default case and clears the message.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Matching is exact and case-sensitive: only "Success" and "Failed" set a message, and any
        // other value, including a differently cased one, blanks it.
        switch (query.TryGetValue("Res", out var r) ? r : "")
        {
            case "Success":
                {
                    txtMessage.Text = "Authorisation Removed Successfully.";

                    // Only the first version-1 entry whose status is "MAKE" is restored; any
                    // further matching entries stay as they are.
                    var existing = _items.FirstOrDefault(i =>
                        i.InstructionVersion == "1" && i.Status == "MAKE");

                    if (existing != null)
                    {
                        existing.CircleColor = "#2BA84A";
                        existing.InstructionVersion = "1";
                        existing.Stage = "I";
                        existing.MakeOrAuthoriserLabel = "Made By";
                        // If the submitted-by value is null the existing name is kept, so a
                        // refresh never wipes a name with null.
                        existing.MakeOrAuthoriser = _getInfom?.SUBMITTED_BY ?? existing.MakeOrAuthoriser;
                        existing.DateTimeLabel = "Date And Time";
                        // An empty submitted date counts as missing here and keeps the old date,
                        // while the add branch below only falls back to "" when the value is null.
                        existing.DateTime = (!string.IsNullOrEmpty(_getInfom?.SUBMITTED_DATE_TIME) ? _getInfom?.SUBMITTED_DATE_TIME : existing.DateTime)!;
                        existing.StatusLabel = "Status / Message";
                        existing.Status = "MAKE";
                        existing.ReasonLabel = "";
                        existing.IsReasonVisible = false;
                        existing.Reason = "";
                        // This raises PropertyChanged for the page's "_items" name, so it does not
                        // stand in for change notification from the item properties set above.
                        OnPropertyChanged(nameof(_items));
                    }
                    else
                    {
                        // When no "MAKE" entry is found, a new one is added at the end of the list
                        // rather than at the front.
                        _items.Add(new InstructionAuthorisationHistoryModel
                        {
                            CircleColor = "#2BA84A",
                            InstructionVersion = "1",
                            Stage = "I",
                            MakeOrAuthoriserLabel = "Made By",
                            MakeOrAuthoriser = _getInfom?.SUBMITTED_BY!,
                            DateTimeLabel = "Date And Time",
                            DateTime = _getInfom?.SUBMITTED_DATE_TIME ?? "",
                            StatusLabel = "Status / Message",
                            Status = "MAKE",
                            ReasonLabel = "",
                            IsReasonVisible = false,
                            Reason = ""
                        });
                        OnPropertyChanged(nameof(_items));
                    }
                    break;
                }

            case "Failed":
                {
                    txtMessage.Text = "Request Failed. Please Try Again Later";
                    break;
                }

            default:
                {
                    txtMessage.Text = "";
                    break;
                }
        }
    }
}
