using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.Setting;

public partial class SettingsSignedOut : ContentPage, IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private Label appName;
    private PopupDropDown LanguagePopUp;

    public SettingsSignedOut()
    {
        // InitializeComponent must run before the next two lines, because statusBar and appName
        // are only created inside it and are null until then.
        InitializeComponent();

        // This sets the same colour that InitializeComponent already gave the behaviour; it reads
        // the "lipstick" resource again without the AppResource helper.
        statusBar.StatusBarColor = (Color)Application.Current.Resources["lipstick"];
        // This replaces whatever appName held with the version label text, formatted with the
        // app's short name.
        appName.Text = string.Format(DraraRiaResx.label_version, Utility.ResolveAppShortName());
    }

    private void InitializeComponent()
    {
        Resources = CreatePageResources();

        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        ControlTemplate = AppResource<ControlTemplate>("PostLogonDefaultTheme");

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = AppResource<Color>("lipstick"),
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        var root = new AbsoluteLayout();

        var background = new Image
        {
            Source = ImageSource.FromFile("bgright"),
            Aspect = Aspect.AspectFill
        };
        AbsoluteLayout.SetLayoutBounds(background, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
        root.Children.Add(background);

        var settingsList = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Margin = new Thickness(0, 40, 0, 0)
        };
        AbsoluteLayout.SetLayoutBounds(settingsList, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(settingsList, AbsoluteLayoutFlags.All);
        settingsList.Children.Add(CreateLanguageRow());
        settingsList.Children.Add(CreateActivateRow());
        root.Children.Add(settingsList);

        root.Children.Add(CreateVersionFooter());

        LanguagePopUp = CreateLanguagePopUp();
        root.Children.Add(LanguagePopUp);
        // The name the view model looks the list up by.
        Microsoft.Maui.Controls.Internals.INameScope scope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope);
        scope.RegisterName("LanguagePopUp", LanguagePopUp);

        Content = root;
    }

    /// <summary>
    /// The dictionary keys are the names other code uses to look these styles up. Renaming a key
    /// drops the style without raising an error.
    /// </summary>
    private static ResourceDictionary CreatePageResources()
    {
        var settingsStack = new Style(typeof(StackLayout));
        AddSetter(settingsStack, VisualElement.BackgroundColorProperty, AppResource<Color>("white"));
        AddSetter(settingsStack, StackLayout.OrientationProperty, StackOrientation.Horizontal);

        var iconLabel = new Style(typeof(Label));
        AddSetter(iconLabel, Label.TextColorProperty, AppResource<Color>("lipstick"));
        // DynamicResource is used as the setter value so the font size follows "Size19" even if
        // that resource changes after the style is built.
        AddSetter(iconLabel, Label.FontSizeProperty, new Microsoft.Maui.Controls.Internals.DynamicResource("Size19"));
        AddSetter(iconLabel, Label.FontAttributesProperty, FontAttributes.Bold);
        AddSetter(iconLabel, View.MarginProperty, new Thickness(13, 0, 0, 0));
        AddSetter(iconLabel, Label.FontFamilyProperty, AppResource<object>("abafonts"));
        AddSetter(iconLabel, Label.VerticalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(iconLabel, View.VerticalOptionsProperty, LayoutOptions.Center);
        AddSetter(iconLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(iconLabel, View.HorizontalOptionsProperty, LayoutOptions.Center);

        var iconLabel2 = new Style(typeof(Label));
        AddSetter(iconLabel2, Label.TextColorProperty, AppResource<Color>("black"));
        AddSetter(iconLabel2, Label.FontSizeProperty, new Microsoft.Maui.Controls.Internals.DynamicResource("Size19"));
        AddSetter(iconLabel2, Label.FontFamilyProperty, AppResource<object>("abafonts"));
        AddSetter(iconLabel2, Label.FontAttributesProperty, FontAttributes.Bold);
        AddSetter(iconLabel2, Label.VerticalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(iconLabel2, View.VerticalOptionsProperty, LayoutOptions.Center);
        AddSetter(iconLabel2, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(iconLabel2, View.HorizontalOptionsProperty, LayoutOptions.Center);
        AddSetter(iconLabel2, View.MarginProperty, new Thickness(0, 0, 15, 0));

        var textLabel = new Style(typeof(Label));
        AddSetter(textLabel, Label.TextColorProperty, AppResource<Color>("black"));
        AddSetter(textLabel, Label.FontSizeProperty, new Microsoft.Maui.Controls.Internals.DynamicResource("Size19"));
        AddSetter(textLabel, Label.FontFamilyProperty, AppResource<object>("SourceSansProSemibold"));
        AddSetter(textLabel, Label.PaddingProperty, new Thickness(0, 0, 0, 0));
        AddSetter(textLabel, Label.VerticalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(textLabel, View.VerticalOptionsProperty, LayoutOptions.Center);
        AddSetter(textLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
        AddSetter(textLabel, View.HorizontalOptionsProperty, LayoutOptions.Center);

        var redSwitch = new Style(typeof(Switch));
        AddSetter(redSwitch, Switch.OnColorProperty, AppResource<Color>("lipstick"));
        AddSetter(redSwitch, Switch.ThumbColorProperty, AppResource<Color>("white"));

        return new ResourceDictionary
        {
            { "SettingsStack", settingsStack },
            { "iconLabel", iconLabel },
            { "iconLabel2", iconLabel2 },
            { "textLabel", textLabel },
            { "redSwitch", redSwitch }
        };
    }

    private View CreateLanguageRow()
    {
        var row = new StackLayout
        {
            ClassId = "SetLanguage",
            HeightRequest = 64,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = AppResource<Thickness>("TT10")
        };
        row.SetDynamicResource(VisualElement.StyleProperty, "StacklayoutInnerStyle");
        var languageTap = new TapGestureRecognizer { CommandParameter = "Language" };
        // The view model's command opens the language list (LanguagePopUp).
        languageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
        row.GestureRecognizers.Add(languageTap);

        var grid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
        grid.SetDynamicResource(VisualElement.StyleProperty, "Inner_Grid");
        // A fixed 64-unit row matches the row's HeightRequest of 64, so the icon and text stay
        // vertically centred in it.
        grid.RowDefinitions.Add(new RowDefinition(new GridLength(64)));
        grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(44)));
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        grid.Add(CreateIcon("\uF01E", AppResource<Color>("lipstick")), 0, 0);

        var content = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.Center
        };
        grid.Add(content, 1, 0);

        var innerGrid = new Grid();
        innerGrid.SetDynamicResource(VisualElement.StyleProperty, "Inner_Grid");
        innerGrid.RowDefinitions.Add(new RowDefinition(new GridLength(64)));
        // The columns split the leftover width 1:2 between the title and the selected language,
        // after 50 units are kept for the trailing icon.
        innerGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.5, GridUnitType.Star)));
        innerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        innerGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(50)));

        var title = new Label
        {
            Text = DraraRiaResx.label_language,
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.Black,
            VerticalOptions = LayoutOptions.Center
        };
        title.SetDynamicResource(VisualElement.StyleProperty, "CBA/Body/B2");
        innerGrid.Add(title, 0, 0);

        var language = new Label
        {
            TextColor = AppResource<Color>("greyishBrown"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.End
        };
        // The label shows the model's Language property, so the chosen language appears without
        // any code here setting the text.
        language.SetBinding(Label.TextProperty, new Binding("Language", BindingMode.TwoWay));
        language.SetDynamicResource(VisualElement.StyleProperty, "CBA/Body/B2");
        innerGrid.Add(language, 1, 0);

        innerGrid.Add(CreateIcon("\uF0C1", AppResource<Color>("black")), 2, 0);

        content.Children.Add(innerGrid);
        row.Children.Add(grid);
        row.Children.Add(CreateSeparator());
        return row;
    }

    private View CreateActivateRow()
    {
        var row = new StackLayout
        {
            HeightRequest = 64,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        row.SetDynamicResource(VisualElement.StyleProperty, "StacklayoutInnerStyle");

        var grid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
        grid.SetDynamicResource(VisualElement.StyleProperty, "Inner_Grid");
        // Row height comes from the "Size60" app resource (a number of units) rather than a fixed number, unlike the
        // language row.
        grid.RowDefinitions.Add(new RowDefinition(new GridLength(AppResource<double>("Size60"))));
        grid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(44)));
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        grid.Add(CreateIcon("\uF021", AppResource<Color>("lipstick")), 0, 0);

        var content = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.Center
        };
        // Only the inner content reacts to a tap, not the icon column, so tapping the icon does
        // nothing.
        var activateTap = new TapGestureRecognizer();
        activateTap.Tapped += ActivateTapGestureRecognizer_Tapped;
        content.GestureRecognizers.Add(activateTap);
        grid.Add(content, 1, 0);

        var innerGrid = new Grid();
        innerGrid.SetDynamicResource(VisualElement.StyleProperty, "Inner_Grid");
        innerGrid.RowDefinitions.Add(new RowDefinition(new GridLength(AppResource<double>("Size60"))));
        // An 0.8/0.2 star split gives the title four fifths of the width left after the 44-unit
        // icon column.
        innerGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)));
        innerGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.2, GridUnitType.Star)));

        var title = new Label
        {
            Text = DraraRiaResx.label_activate_account,
            TextColor = Colors.Black,
            VerticalOptions = LayoutOptions.Center
        };
        title.SetDynamicResource(VisualElement.StyleProperty, "CBA/Body/B2");
        innerGrid.Add(title, 0, 0);

        content.Children.Add(innerGrid);
        row.Children.Add(grid);
        row.Children.Add(CreateSeparator());
        return row;
    }

    private View CreateVersionFooter()
    {
        var footer = new StackLayout
        {
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 0, 30)
        };
        // With proportional flags this box spans the full layout. VerticalOptions End and the
        // bottom margin of 30 then push the labels to the bottom.
        AbsoluteLayout.SetLayoutBounds(footer, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(footer, AbsoluteLayoutFlags.All);

        appName = new Label
        {
            Padding = new Thickness(0),
            FontFamily = "SourceSansProRegular",
            FontAttributes = FontAttributes.None,
            TextColor = AppResource<Color>("greyishBrown"),
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center
        };
        appName.SetDynamicResource(Label.FontSizeProperty, "Size12");
        footer.Children.Add(appName);

        var versionLabel = new Label
        {
            FontFamily = "SourceSansProRegular",
            Padding = new Thickness(0),
            FontAttributes = FontAttributes.None,
            TextColor = AppResource<Color>("greyishBrown"),
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center
        };
        versionLabel.SetDynamicResource(Label.FontSizeProperty, "Size12");

        var versionValue = new Span();
        // Only the version number is bound; the prefix span is fixed text read once when the
        // footer is built.
        versionValue.SetBinding(Span.TextProperty, new Binding("Version"));
        versionLabel.FormattedText = new FormattedString
        {
            Spans =
            {
                new Span { Text = DraraRiaResx.label_version },
                new Span { Text = " " },
                versionValue
            }
        };
        footer.Children.Add(versionLabel);

        return footer;
    }

    /// <summary>
    /// The popup is bound by name to LanguagesItemsSource, LanguagesItemSelected,
    /// IsPopUpDropDownOpen and LanguagePopUpHeight on whatever BindingContext the page has.
    /// Renaming those properties on the model silently breaks the bindings; it does not cause a
    /// compile error.
    /// </summary>
    private static PopupDropDown CreateLanguagePopUp()
    {
        var popup = new PopupDropDown();
        popup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_language);
        popup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("LanguagesItemsSource", BindingMode.TwoWay));
        popup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("LanguagesItemSelected", BindingMode.TwoWay));
        popup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        // The popup fills the whole layout so it can cover the rows beneath it when it is open.
        AbsoluteLayout.SetLayoutBounds(popup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(popup, AbsoluteLayoutFlags.All);
        popup.SetValue(PopupDropDown.BlurImageProperty, true);
        popup.SetBinding(PopupDropDown.PopupHeightProperty, new Binding("LanguagePopUpHeight", BindingMode.TwoWay));
        return popup;
    }

    /// <summary>
    /// The glyph is drawn from the "abafonts" font family, so the code must exist in that font or
    /// nothing visible is drawn.
    /// </summary>
    private static Image CreateIcon(string glyph, Color color)
    {
        var icon = new Image
        {
            Source = new FontImageSource
            {
                Glyph = glyph,
                Color = color,
                FontFamily = "abafonts",
                Size = 22
            }
        };
        icon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        return icon;
    }

    private static BoxView CreateSeparator()
    {
        var separator = new BoxView
        {
            HeightRequest = 0.5,
            BackgroundColor = AppResource<Color>("black"),
            Opacity = 0.2
        };
        // These Grid attached values only take effect when the separator's parent is a Grid.
        Grid.SetRow(separator, 1);
        Grid.SetColumnSpan(separator, 3);
        return separator;
    }

    private static void AddSetter(Style style, BindableProperty property, object value) =>
        style.Setters.Add(new Setter { Property = property, Value = value });

    /// <summary>
    /// The cast throws if the key is missing from the application resources or holds a value of
    /// another type. Every style and row on this page depends on these keys existing at startup.
    /// </summary>
    private static T AppResource<T>(string key) => (T)Application.Current.Resources[key];

#if SETTINGSSIGNEDOUT_REPEATS // repeats ActivateTapGestureRecognizer_Tapped of SettingsSignedOut.xaml.cs, whose copy (PushOpenSetupGuide) is built; this one opens another app's Windows popup (WindowsPopupService, PopupSettingModel, Screen)
    /// <summary>
    /// async void event handler: an exception thrown after the await cannot be caught by the tap's
    /// caller and reaches the app's unhandled exception path.
    /// </summary>
    private async void ActivateTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // The model is built from the popup's current items and selection and the page's
        // BindingContext, so the cast throws InvalidCastException unless the page is bound to a
        // SettingViewModel.
        var popupSettingModel = new PopupSettingModel
        {
            LanguagesItemSelected = LanguagePopUp.PopupSelectedItem,
            LanguagesItemSource = LanguagePopUp.PopupItemsSource,
            SettingPageViewModel = (SettingViewModel)BindingContext
        };

        // Popup height is the screen height in device-independent units, minus 98, minus 64 per
        // language. For example, a 1920 px screen at density 3 gives 640; with 3 languages that is
        // 640 - 98 - 192 = 350. Each extra language takes 64 more from the popup, so a long list
        // or a short screen can drive this to zero or below.
        popupSettingModel.LanguagePopUpHeight = (Screen.Height / Screen.Density) - 98 - popupSettingModel.LanguagesItemSource.Count * 64;
        // The model is marked open here, before it is passed to the popup service, so the popup
        // starts out visible.
        popupSettingModel.IsPopUpDropDownOpen = true;

        await WindowsPopupService.ShowPopupAsync(this, LanguagePopUp, popupSettingModel);
    }
#endif
}
