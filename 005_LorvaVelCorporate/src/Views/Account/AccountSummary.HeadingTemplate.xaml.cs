using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.ViewModel;
#if ANDROID
using Android.Widget;
#endif
namespace LorvaVel.Corporate.Views.Account;

public partial class AccountSummary : ContentPage, IQueryAttributable, LorvaVel.Shared.Contracts.IMessageTransfer
{
    private sealed partial class qg
    {
        internal object LoadDataTemplate()
        {
            var stackLayout = new StackLayout { Spacing = 0, Padding = 0, Margin = new Thickness(0, 10, 0, 0), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Colors.Transparent };
            var label = new Label { BackgroundColor = Colors.Transparent, VerticalOptions = LayoutOptions.Center, FontFamily = "SourceSansProBold", TextTransform = Microsoft.Maui.TextTransform.Uppercase, Padding = new Thickness(15, 5, 0, 5) };
            if (root.Resources.TryGetValue("lipstick", out var textColor) || Application.Current.Resources.TryGetValue("lipstick", out textColor))
                label.TextColor = (Color)textColor;
            label.SetDynamicResource(Label.FontSizeProperty, "Size18");
            var tapGestureRecognizer = new TapGestureRecognizer { };
            tapGestureRecognizer.Tapped += root.TapGestureRecognizer_Tapped_1;
            label.GestureRecognizers.Add(tapGestureRecognizer);
            stackLayout.Children.Add(label);
            label.SetBinding(Label.TextProperty, new Binding { Path = "Heading" });
            label.SetBinding(Element.ClassIdProperty, new Binding { Path = "HeadingId" });
            return stackLayout;
        }
    }
}
