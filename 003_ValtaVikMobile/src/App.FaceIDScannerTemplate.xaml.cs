/*
 * Builds, in code, the control template for a face-ID scanner page: a vertical stack holding a
 * colored top strip, a three-column navigation bar with a back tap target and a bound header, a
 * translucent black scanner header with a title, and a ContentPresenter for the page's own
 * content. Colors, header text and the back tap's parameter are bound through the templated
 * parent's BindingContext. Named elements go into a NameScope attached to the root so they can be
 * found by name. The back tap and the two ChildAdded events are wired to App's handlers.
 */
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace ValtaVik.Mobile;

public partial class App : Application
{
    private ControlTemplate CreateFaceIDScannerTemplate()
    {
        // The factory delegate runs each time the template is applied, so every templated page
        // gets its own element tree and name scope.
        return new ControlTemplate(CreateFaceIDScannerTemplateContent);
    }

    private View CreateFaceIDScannerTemplateContent()
    {
        // A fresh scope per build keeps names such as "slHeader" from colliding between pages that
        // use this template.
        var nameScope = new NameScope();

        void RegisterName(string name, Element element)
        {
            ((INameScope)nameScope).RegisterName(name, element);
            // An existing StyleId is kept; only unset ones take the registered name.
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        var container = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0)
        };
        // Attaching the scope to the root lets name lookups within this tree resolve the names
        // registered below.
        NameScope.SetNameScope(container, nameScope);
        // The path starts at BindingContext because the source is the templated page, so its view
        // model must expose NavigationBackgroundColor; the top strip binds the same value so it
        // blends with the container.
        container.SetBinding(VisualElement.BackgroundColorProperty, FromTemplatedParent("BindingContext.NavigationBackgroundColor"));

        var topBar = new BoxView
        {
            HeightRequest = 10,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        topBar.SetBinding(VisualElement.BackgroundColorProperty, FromTemplatedParent("BindingContext.NavigationBackgroundColor"));
        container.Children.Add(topBar);

        var themeLayout = new StackLayout
        {
            Spacing = 10,
            Padding = new Thickness(0),
            Margin = new Thickness(15, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        RegisterName("SLPostLogonFaceIDScannerTheme", themeLayout);

        var navigationGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        navigationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        // Equal 41-unit side columns around the star column keep the header centered; the right
        // column stays empty and only balances the back button.
        navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });
        navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });

        var backButtonLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButtonTransparentCommand;
        // Binding the CommandParameter lets the Tapped handler read NavigationAction from the
        // event arguments' Parameter.
        backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, FromTemplatedParent("BindingContext.NavigationAction"));
        backButtonLayout.GestureRecognizers.Add(backTap);

        var backImage = new Image
        {
            Margin = new Thickness(10, 10, 0, 0),
            Source = new FontImageSource
            {
                Glyph = "&",
                Color = Colors.White,
                FontFamily = "BREDAPPIcon",
                Size = 44
            }
        };
        backButtonLayout.Children.Add(backImage);
        // No row or column is set, so the back button lands in row 0, column 0, the left 41-unit
        // column.
        navigationGrid.Children.Add(backButtonLayout);

        var headerLabel = new Label();
        Grid.SetRow(headerLabel, 0);
        Grid.SetColumn(headerLabel, 1);
        headerLabel.SetBinding(Label.TextProperty, FromTemplatedParent("BindingContext.HeaderText"));
        // The style and the "TB6" margin are dynamic resources, so they follow later changes to
        // those resource keys; the locally bound text color takes precedence over any color the
        // style sets.
        headerLabel.SetDynamicResource(VisualElement.StyleProperty, "page_header");
        headerLabel.SetBinding(Label.TextColorProperty, FromTemplatedParent("BindingContext.NavigationTextColor"));
        headerLabel.LineBreakMode = LineBreakMode.TailTruncation;
        headerLabel.VerticalTextAlignment = TextAlignment.Center;
        headerLabel.HorizontalTextAlignment = TextAlignment.Center;
        headerLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
        headerLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
        headerLabel.SetDynamicResource(View.MarginProperty, "TB6");
        headerLabel.Padding = new Thickness(6, 0);
        navigationGrid.Children.Add(headerLabel);

        themeLayout.Children.Add(navigationGrid);
        container.Children.Add(themeLayout);

        var scannerHeader = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        RegisterName("FaceIDScannerHeader", scannerHeader);
        scannerHeader.ChildAdded += FaceIDScannerHeader_ChildAdded;
        scannerHeader.BackgroundColor = Colors.Black;
        // Opacity also applies to the children, so the title below is drawn at 70% as well.
        scannerHeader.Opacity = 0.7;

        var slHeader = new StackLayout
        {
            ClassId = "slHeaderClassId",
            Orientation = StackOrientation.Vertical,
            Margin = new Thickness(0, 20, 0, 0),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Center
        };
        RegisterName("slHeader", slHeader);
        slHeader.ChildAdded += FaceIDScannerHeader_slHeader_ChildAdded;

        // The title text is read from the resource class once, when the template is built, and is
        // not refreshed afterwards.
        var lblPageTitle = new Label
        {
            Text = BankFlexResx.label_scan_QR,
            FontFamily = "SourceSansProBold"
        };
        RegisterName("lblPageTitle", lblPageTitle);
        lblPageTitle.SetDynamicResource(Label.FontSizeProperty, "Size24");
        lblPageTitle.FontAttributes = FontAttributes.None;
        lblPageTitle.SetDynamicResource(Label.TextColorProperty, "white");
        lblPageTitle.HorizontalOptions = LayoutOptions.Center;
        lblPageTitle.HorizontalTextAlignment = TextAlignment.Center;
        slHeader.Children.Add(lblPageTitle);

        scannerHeader.Children.Add(slHeader);
        container.Children.Add(scannerHeader);

        // The templated page's Content is shown here, below both headers, filling the remaining
        // height.
        var contentPresenter = new ContentPresenter
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        container.Children.Add(contentPresenter);

        return container;
    }

    /// <summary>
    /// Binds to the page the template is applied to, not to the element's own BindingContext.
    /// </summary>
    private static Binding FromTemplatedParent(string path)
    {
        return new Binding(path, source: RelativeBindingSource.TemplatedParent);
    }
}
