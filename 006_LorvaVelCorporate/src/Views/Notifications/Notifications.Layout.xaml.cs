using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Notifications;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Web;

namespace LorvaVel.Corporate.Views.Notifications;

public partial class Notifications : ContentPage, IQueryAttributable
{
    private Notifications NotificationPageItem;
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private ListView NotificationList;

    public Notifications()
	{
        InitializeComponent();
        NavigationPage.SetHasNavigationBar(this, false);
        Shell.SetNavBarIsVisible(this, false);
    }

    /// <summary>
    /// Page resources take precedence over application resources with the same key; a key found in
    /// neither makes the application indexer throw.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        return Application.Current.Resources[key];
    }

    private void InitializeComponent()
    {
        NotificationPageItem = this;
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout
        {
            IgnoreSafeArea = true
        };
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetResource("bodycolor"));

        var mainStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
        mainStack.SetValue(VisualElement.BackgroundColorProperty, GetResource("lipstick"));

        controlTemplate = new TemplatedView();
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetResource("NotificationNav"));
        mainStack.Children.Add(controlTemplate);

        var bodyLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        bodyLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

        var curveBackground = new CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        bodyLayout.Children.Add(curveBackground);

        var contentStack = new StackLayout
        {
            Margin = new Thickness(5, 0),
            Padding = new Thickness(0),
            Spacing = 0,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(contentStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(contentStack, AbsoluteLayoutFlags.All);

        var listStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        var noNotificationLabel = new Label
        {
            Text = BankFlexResx.label_no_notification_message,
            TextColor = Colors.Red,
            BackgroundColor = Colors.Transparent,
            Margin = new Thickness(10, 7, 10, 0)
        };
        noNotificationLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        noNotificationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(NotificationsViewModel.IsNoNotificationMessageVisible)));
        listStack.Children.Add(noNotificationLabel);

        NotificationList = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
        {
            SelectionMode = ListViewSelectionMode.None,
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None,
            IsEnabled = true,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        NotificationList.SetBinding(ListView.ItemsSourceProperty, new Binding("NotificationList"));
        NotificationList.ItemAppearing += NotificationList_ItemAppearing;
        NotificationList.SetBinding(VisualElement.IsVisibleProperty, new Binding("isPromoCollectionVisible", converter: (IValueConverter)GetResource("negateBooleanConverter")));
        NotificationList.ItemTemplate = new DataTemplate(CreateNotificationCell);
        listStack.Children.Add(NotificationList);

        var bottomSpacer = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 20,
            BackgroundColor = Colors.Transparent
        };
        listStack.Children.Add(bottomSpacer);

        contentStack.Children.Add(listStack);
        bodyLayout.Children.Add(contentStack);
        mainStack.Children.Add(bodyLayout);
        AbsoluteMainLayout.Children.Add(mainStack);

        Content = AbsoluteMainLayout;
        // The alerts (ShowBankflexAlert) find the layout by its name, as XAML's x:Name would register it.
        Microsoft.Maui.Controls.Internals.INameScope scope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope);
        scope.RegisterName("AbsoluteMainLayout", AbsoluteMainLayout);
    }

#if NOTIFICATIONS_REPEATS // another NotificationList_ItemAppearing; Notifications.xaml.cs's (paging on the last row) is built
    private async void NotificationList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        // The cast assumes every list item is a NotificationModel.
        var notification = (NotificationModel)e.Item;
        var index = notification.NotificationsBindable.IndexOf(e.Item);

        // In the promotions view the arrows are hidden on every entry of the collection, not just
        // the one appearing, and the index is not used.
        if (notification.IsPromoCollectionVisible == true)
        {
            foreach (var item in notification.NotificationsBindable)
            {
                item.IsPreviousVisible = false;
                item.IsNextVisible = false;
            }
            return;
        }

        // The first entry has no previous arrow and the last has no next arrow, so a single-entry
        // collection shows neither.
        if (index == 0)
        {
            notification.IsPreviousVisible = false;
        }
        else
        {
            notification.IsPreviousVisible = true;
        }
        if (index == notification.NotificationsBindable.Count - 1)
        {
            notification.IsNextVisible = false;
        }
        else
        {
            notification.IsNextVisible = true;
        }
    }
#endif
}
