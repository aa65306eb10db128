/*
 * Builds the item template for image upload slots: each item becomes a Grid holding an upload box
 * with an icon and placeholder text, plus a second box holding a remove button, all bound by
 * property name to an ImageUploadModel.
 */
using LorvaVel.Corporate.Models;
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

public partial class InternationalTransfer : ContentPage, IQueryAttributable
{
    private static DataTemplate CreateImageUploadTemplate()
    {
        // The lambda runs once for each item the template creates, so each item gets its own
        // controls, with bindings resolved against that item's binding context.
        return new DataTemplate(() =>
        {
            var uploadBox = new Border();
            uploadBox.SetBinding(Border.StyleProperty, new Binding(nameof(ImageUploadModel.boxStyle)));
            uploadBox.SetBinding(Element.ClassIdProperty, new Binding(nameof(ImageUploadModel.FrameID)));

            var iconLabel = new Label();
            iconLabel.SetBinding(Label.TextProperty, new Binding(nameof(ImageUploadModel.iconUnicode)));

            var placeholderLabel = new Label();
            placeholderLabel.SetBinding(Label.TextProperty, new Binding(nameof(ImageUploadModel.docplaceHolder)));

            var uploadContent = new VerticalStackLayout();
            uploadContent.Children.Add(iconLabel);
            uploadContent.Children.Add(placeholderLabel);
            uploadBox.Content = uploadContent;

            var removeBox = new Border();
            removeBox.SetBinding(Border.StyleProperty, new Binding(nameof(ImageUploadModel.boxStyle)));
            removeBox.SetBinding(Element.ClassIdProperty, new Binding(nameof(ImageUploadModel.FrameID)));

            var removeButton = new Button();
            removeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ImageUploadModel.isremoveBtnVisible)));
            removeButton.SetBinding(Element.ClassIdProperty, new Binding(nameof(ImageUploadModel.btnClassID)));
            removeBox.Content = removeButton;

            var layout = new Grid();
            layout.Children.Add(uploadBox);
            // Neither border is given a row or column, so both share one cell and the remove box,
            // added last, draws over the upload box.
            layout.Children.Add(removeBox);
            return layout;
        });
    }
}
