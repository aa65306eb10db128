/*
 * Builds, in code, the visual tree for one amount button. A centered StackLayout holds a single
 * Button whose colors, text and ClassId are bound to a BoxImageModel taken from the inherited
 * BindingContext, and every click goes to the page's Button_Clicked handler.
 */
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.TopUp;

public partial class TopUp01 : ContentPage, IQueryAttributable
{
    object LoadAmountButtonTemplate()
    {
        StackLayout stackLayout = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        // A fresh NameScope per tree keeps any names registered inside one generated copy from
        // clashing with another copy.
        NameScope.SetNameScope(stackLayout, new NameScope());
        stackLayout.SetDynamicResource(VisualElement.StyleProperty, "ParentStackAmountButton");
        var button = new Button();
        // These bindings set no Source, so they resolve against the BindingContext the button
        // inherits; nameof keeps the path strings matched to the BoxImageModel properties.
        button.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(BoxImageModel.BoxColor), BindingMode.OneWay));
        button.SetBinding(Button.TextProperty, new Binding(nameof(BoxImageModel.TextDescription)));
        button.SetDynamicResource(VisualElement.StyleProperty, "SelectAmountButtonSize");
        button.SetBinding(Button.TextColorProperty, new Binding(nameof(BoxImageModel.TextColor)));
        // Values set locally outrank style setters, so this padding, alignment and corner radius
        // win over anything "SelectAmountButtonSize" sets for the same properties.
        button.SetValue(Button.PaddingProperty, new Thickness(0, 0, 0, 0));
        button.SetValue(FlexLayout.AlignSelfProperty, FlexAlignSelf.Center);
        button.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
        button.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
        button.SetValue(Button.CornerRadiusProperty, 8);
        button.Clicked += Button_Clicked;
        // ClassId carries the item's FrameID, so code that receives the button as the sender can
        // tell which item was tapped.
        button.SetBinding(Element.ClassIdProperty, new Binding(nameof(BoxImageModel.FrameID), BindingMode.OneWay));
        stackLayout.Children.Add(button);
        return stackLayout;
    }
}
