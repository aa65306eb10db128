/*
 * Builds the page's whole view tree in code rather than from markup. It lays out a header with a
 * title and settings icon, then a scrolling area with two three-column tile grids bound to
 * view-model collections. Over that it places a floating bottom bar with three tap targets and a
 * notification badge bound to the unread count. Colours come from GetStaticResource, which checks
 * page resources and then application resources.
 */
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Compatibility = Microsoft.Maui.Controls.Compatibility;

namespace LorvaVel.Corporate.Views;

public partial class More : ContentPage, IQueryAttributable
{
    static readonly string TAG = nameof(More);
    StatusBarBehavior statusBar;
    AbsoluteLayout AbsoluteMainLayout;
    CollectionView accountsCollection;
    CollectionView privilegeCollection;
    /// <summary>
    /// Bottom bar frame, 330 by 60; its X and Y constraints multiply the parent's position by zero,
    /// so it always sits at the container's origin.
    /// </summary>
    Frame ccBox;

    /// <summary>Account tiles and service tiles share the one tile template (More.TileTemplate).</summary>
    private object CreateAccountItemTemplate() => new MenuItemTemplate { root = this }.LoadDataTemplate();

    private object CreatePrivilegeItemTemplate() => new MenuItemTemplate { root = this }.LoadDataTemplate();

    private sealed partial class MenuItemTemplate
    {
        /// <summary>The page whose tap handler every tile calls.</summary>
        internal More root;
    }

    /// <summary>
    /// Builds the page layout: header, accounts and services grids, and the floating bottom bar.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("white"));
        AbsoluteMainLayout.IgnoreSafeArea = true;

        var pageLayout = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(pageLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);

        // Header with title and settings icon
        var headerLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Padding = new Thickness(15, 0, 25, -15),
            Spacing = 0,
            Margin = new Thickness(0, 0, 0, 0)
        };
        headerLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("white"));

        var titleLabel = new Label
        {
            Text = BankFlexResx.label_more,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        titleLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Heading/H3");
        titleLabel.SetValue(Label.TextColorProperty, GetStaticResource("black"));
        titleLabel.Padding = new Thickness(0, 10, 0, 10);
        headerLayout.Children.Add(titleLabel);

        var settingsIcon = new Label
        {
            Text = "S",
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Opacity = 0.7,
            Margin = new Thickness(0, 15, -10, 0),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FontFamily = "LanvaTix"
        };
        settingsIcon.SetDynamicResource(Label.FontSizeProperty, "Size28");
        settingsIcon.SetValue(Label.TextColorProperty, GetStaticResource("black"));
        var settingsTapGesture = new TapGestureRecognizer();
        settingsTapGesture.Tapped += SettingsTapGestureRecognizer_Tapped;
        settingsIcon.GestureRecognizers.Add(settingsTapGesture);
        headerLayout.Children.Add(settingsIcon);
        pageLayout.Children.Add(headerLayout);

        // Scrollable content with accounts and services
        var contentLayout = new StackLayout
        {
            BackgroundColor = Colors.White,
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var scrollView = new ScrollView
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Never
        };

        var scrollContent = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        scrollContent.Children.Add(CreateSectionHeader(BankFlexResx.label_account));

        var accountsLayout = new StackLayout
        {
            Margin = new Thickness(0),
            Spacing = 0,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        accountsCollection = new CollectionView
        {
            SelectionMode = SelectionMode.None,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            Margin = new Thickness(20, 10, 20, 10),
            BackgroundColor = Colors.White,
            ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) { Span = 3 },
            ItemTemplate = new DataTemplate(CreateAccountItemTemplate)
        };
        accountsCollection.SetBinding(ItemsView.ItemsSourceProperty, nameof(MoreViewModel.ItemCollectionOfAccountsPrivileges));
        accountsCollection.SelectionChanged += accountsCollection_SelectionChanged;
        accountsCollection.Scrolled += accountsCollection_Scrolled;
        accountsLayout.Children.Add(accountsCollection);
        scrollContent.Children.Add(accountsLayout);

        scrollContent.Children.Add(CreateSectionHeader(BankFlexResx.label_services));

        privilegeCollection = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            Margin = new Thickness(20, 10, 0, 0),
            BackgroundColor = Colors.White,
            ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) { Span = 3 },
            ItemTemplate = new DataTemplate(CreatePrivilegeItemTemplate)
        };
        privilegeCollection.SetBinding(ItemsView.ItemsSourceProperty, nameof(MoreViewModel.ItemCollectionOfPrivileges));
        privilegeCollection.SelectionChanged += privilegeCollection_SelectionChanged;
        privilegeCollection.Scrolled += privilegeCollection_Scrolled;
        scrollContent.Children.Add(privilegeCollection);

        var bottomSpacer = new BoxView { HeightRequest = 20 };
        bottomSpacer.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("white"));
        scrollContent.Children.Add(bottomSpacer);

        scrollView.Content = scrollContent;
        contentLayout.Children.Add(scrollView);
        pageLayout.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(pageLayout);

        // Floating bottom bar
        var bottomBarContainer = new Compatibility.RelativeLayout
        {
            HorizontalOptions = LayoutOptions.Center
        };
        bottomBarContainer.SetDynamicResource(VisualElement.StyleProperty, "BottomFloatingBlockFrameContainer");

        ccBox = new Frame
        {
            WidthRequest = 330,
            HeightRequest = 60
        };
        ccBox.SetDynamicResource(VisualElement.StyleProperty, "BottomFloatingBlockFrame");
        Compatibility.RelativeLayout.SetYConstraint(ccBox, Compatibility.Constraint.RelativeToParent(parent => parent.Y * 0d + 0d));
        Compatibility.RelativeLayout.SetXConstraint(ccBox, Compatibility.Constraint.RelativeToParent(parent => parent.X * 0d + 0d));
        ccBox.Margin = new Thickness(0, 10, 0, 0);
        ccBox.Padding = new Thickness(0);
        ccBox.BackgroundColor = Colors.White;

        var bottomGrid = new Grid
        {
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            RowSpacing = 0,
            ColumnSpacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            BackgroundColor = Colors.Transparent
        };
        bottomGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        // Home
        var homeLayout = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.Center,
            ClassId = "homeIcon",
            Margin = new Thickness(0),
            Padding = new Thickness(0, 0, 0, 0),
            Spacing = 0,
            HeightRequest = 40
        };
        Grid.SetRow(homeLayout, 0);
        Grid.SetColumn(homeLayout, 0);
        homeLayout.GestureRecognizers.Add(CreateBottomTapGesture());

        var homeImage = new Image
        {
            HeightRequest = 30,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 5, 0, 0),
            Source = CreateIconSource("E", "greyishBrown")
        };
        homeImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        homeLayout.Children.Add(homeImage);

        var homeLabel = new Label
        {
            IsVisible = true,
            Text = BankFlexResx.label_home_home,
            Margin = new Thickness(0, -8, 0, 0)
        };
        homeLabel.SetDynamicResource(VisualElement.StyleProperty, "text_quickmenu_unfocus");
        homeLayout.Children.Add(homeLabel);
        bottomGrid.Children.Add(homeLayout);

        // Notifications
        var notificationLayout = new StackLayout
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Center,
            ClassId = "notificationIcon",
            Margin = new Thickness(0),
            Padding = new Thickness(0, 0, 0, 0),
            Spacing = 0,
            HeightRequest = 40
        };
        Grid.SetRow(notificationLayout, 0);
        Grid.SetColumn(notificationLayout, 1);
        notificationLayout.GestureRecognizers.Add(CreateBottomTapGesture());

        var notificationIconLayout = new Compatibility.RelativeLayout();

        var notificationImage = new Image
        {
            HeightRequest = 30,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(25, 5, 0, 0),
            Source = CreateIconSource("s", "greyishBrown")
        };
        notificationImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        notificationIconLayout.Children.Add(notificationImage);

        var badgeFrame = new Frame
        {
            BorderColor = Colors.White,
            CornerRadius = 32,
            HorizontalOptions = LayoutOptions.Center,
            Padding = new Thickness(0),
            IsClippedToBounds = true
        };
        badgeFrame.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("BadgeColor"));
        Compatibility.RelativeLayout.SetHeightConstraint(badgeFrame, Compatibility.Constraint.Constant(28));
        Compatibility.RelativeLayout.SetWidthConstraint(badgeFrame, Compatibility.Constraint.Constant(28));
        Compatibility.RelativeLayout.SetXConstraint(badgeFrame, Compatibility.Constraint.RelativeToParent(parent => parent.Width * 0d + 30d));
        Compatibility.RelativeLayout.SetYConstraint(badgeFrame, Compatibility.Constraint.Constant(-8));
        badgeFrame.SetBinding(VisualElement.IsVisibleProperty, nameof(MoreViewModel.IsNotificationCountToShow));

        var badgeLayout = new StackLayout { WidthRequest = 28 };

        var badgeLabel = new Label
        {
            Padding = new Thickness(2),
            TextColor = Colors.White,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };
        badgeLabel.SetBinding(Label.TextProperty, nameof(MoreViewModel.UnreadNotificationCount));
        Compatibility.RelativeLayout.SetWidthConstraint(badgeLabel, Compatibility.Constraint.Constant(28));
        badgeLabel.SetDynamicResource(VisualElement.StyleProperty, "text_quickmenu_unfocus");
        badgeLabel.SetDynamicResource(Label.FontSizeProperty, "Size12");
        badgeLayout.Children.Add(badgeLabel);

        badgeFrame.Content = badgeLayout;
        notificationIconLayout.Children.Add(badgeFrame);
        notificationLayout.Children.Add(notificationIconLayout);

        var notificationLabel = new Label
        {
            IsVisible = true,
            Text = BankFlexResx.label_notifications,
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(0, -8, 0, 0)
        };
        notificationLabel.SetDynamicResource(VisualElement.StyleProperty, "text_quickmenu_unfocus");
        notificationLayout.Children.Add(notificationLabel);
        bottomGrid.Children.Add(notificationLayout);

        // More
        var moreLayout = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.Center,
            ClassId = "moreIcon",
            Margin = new Thickness(0),
            Padding = new Thickness(10, 0, 30, 0),
            Spacing = 0,
            HeightRequest = 40
        };
        Grid.SetRow(moreLayout, 0);
        Grid.SetColumn(moreLayout, 2);
        moreLayout.GestureRecognizers.Add(CreateBottomTapGesture());

        var moreImage = new Image
        {
            HeightRequest = 30,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 5, 0, 0),
            Source = CreateIconSource("t", "lipstick")
        };
        moreImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        moreLayout.Children.Add(moreImage);

        var moreLabel = new Label
        {
            IsVisible = true,
            Text = BankFlexResx.label_more,
            Margin = new Thickness(0, -8, 0, 0)
        };
        moreLabel.SetDynamicResource(VisualElement.StyleProperty, "text_quickmenu_unfocus");
        moreLayout.Children.Add(moreLabel);
        bottomGrid.Children.Add(moreLayout);

        ccBox.Content = bottomGrid;
        bottomBarContainer.Children.Add(ccBox);
        AbsoluteMainLayout.Children.Add(bottomBarContainer);

        Content = AbsoluteMainLayout;
    }

    /// <summary>
    /// Creates the grey header frame shown above a section
    /// </summary>
    private Frame CreateSectionHeader(string title)
    {
        var headerFrame = new Frame
        {
            BorderColor = Colors.Transparent,
            Padding = new Thickness(18, 5, 0, 5),
            HasShadow = false,
            Content = new Label
            {
                Text = title,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            }
        };
        // If "whiteTwo" is found in neither resource dictionary, the lookup returns null and that
        // null becomes the background value.
        headerFrame.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("whiteTwo"));
        return headerFrame;
    }

    /// <summary>
    /// Creates a font icon for the bottom bar
    /// </summary>
    private FontImageSource CreateIconSource(string glyph, string colorKey)
    {
        var iconSource = new FontImageSource { Glyph = glyph };
        // The colour key is resolved like the other colours, so an unknown key leaves the icon
        // with a null colour.
        iconSource.SetValue(FontImageSource.ColorProperty, GetStaticResource(colorKey));
        iconSource.FontFamily = "LanvaTix";
        return iconSource;
    }

    /// <summary>
    /// Creates the tap gesture shared by the bottom bar items
    /// </summary>
    private TapGestureRecognizer CreateBottomTapGesture()
    {
        var tapGesture = new TapGestureRecognizer();
        // Each bar item gets its own recognizer instance, but all three point at the same handler.
        tapGesture.Tapped += BottomTapGestureRecognizer_Tapped;
        return tapGesture;
    }

    /// <summary>
    /// Looks up a resource on the page first, then in the application resources
    /// </summary>
    private object? GetStaticResource(string key)
    {
        // Page resources are checked first, so a page-level key hides an application key with the
        // same name.
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        // Null is returned when there is no current application or neither dictionary has the key.
        return null;
    }
}
