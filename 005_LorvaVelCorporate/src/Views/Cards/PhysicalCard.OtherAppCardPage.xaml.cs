/*
 * Fills the physical card page from navigation data and supplies a row template for transaction
 * lists. When Shell hands over query parameters, ApplyQueryAttributes decrypts the card payload,
 * deserializes it, and copies formatted values into a binding context held in AppStaticResources.
 * It then points both card faces at that one shared object. CreateTransactionTemplate builds a
 * bordered row of labels for each list item, bound to the item's type, date, amount and currency.
 * Colors come through GetStaticResource, which searches page resources before application
 * resources.
 */
using LorvaVel.Corporate.ViewModel.Cards;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Resources;

using Microcharts;
using Microcharts.Maui;

using Microsoft.Maui.Controls.Shapes;

using SkiaSharp;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.Cards
{
    public partial class PhysicalCard : ContentPage, IQueryAttributable
    {
        // Pour le diagramme en barre
        SKColor skcolor;
        Microcharts.BarChart barChart;
        //New entry lists
        ObservableCollection<Microcharts.ChartEntry> _ListePoints5;
        Microcharts.ChartEntry _ptBarChart;

        /// <summary>
        /// Looked up once per page instance when fields initialize, so a later change of the
        /// resource manager's culture does not reach this value.
        /// </summary>
        string displaydate = AppStaticResources._ResourceManager.GetString("Le");

        //One time execution
        public PhysicalCard()
        {
        }

        /// <summary>
        /// Any exception in the body is caught and logged, so the page shows whatever the shared
        /// binding context already held. That covers a missing key in the query, a failed
        /// decryption or deserialization, or an expiration string shorter than four characters.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
            {
                if (query == null) { return; }
                try
                {
                    // The query value is read by a resource-supplied key and turned into a string
                    // before decryption. If that key is absent, the dictionary indexer throws and
                    // control jumps to the catch block.
                    string JSONstring = DecryptString(query[AppStaticResources._ResourceManager.GetString("cardData")].ToString());
                    CardData cardData = NewtonsoftJsonSerializer.Deserialize<CardData>(JSONstring);
                    AppStaticResources.physical_bindingContext.cardNumber = GetFormatedCardNumber(cardData.pan);
                    // The same pan is formatted twice: once with the default layout, and once with
                    // the layout named by the phyCardPublicFormat resource for the public display.
                    AppStaticResources.physical_bindingContext.publicCardNumber = GetFormatedCardNumber(cardData.pan, AppStaticResources._ResourceManager.GetString("phyCardPublicFormat"));
                    // The holder name comes from org_info rather than from the decrypted card
                    // data.
                    AppStaticResources.physical_bindingContext.nameOnCard = org_info.UpdateCardViewModel.name;
                    // The first two characters and the last two characters of expirationDate are
                    // swapped around a slash. For example, "2709" becomes the validThru text
                    // followed by "09/27".
                    AppStaticResources.physical_bindingContext.expirationDate = AppStaticResources._ResourceManager.GetString("validThru") + cardData.expirationDate[2] + cardData.expirationDate[3] + "/" + cardData.expirationDate[0] + cardData.expirationDate[1];
                    AppStaticResources.physical_bindingContext.deviceType = cardData.product;
                    // Both deviceType and lastDeviceUsed receive the product value from the card
                    // data.
                    AppStaticResources.physical_bindingContext.lastDeviceUsed = cardData.product;
                    AppStaticResources.physical_bindingContext.pan = cardData.pan;

                    // Both faces share the same object, so every change to a field shows on the
                    // front and the back together. These assignments run only if every earlier
                    // step succeeded; fields already set before a failure stay on the shared
                    // object.
                    FrontCard.BindingContext = AppStaticResources.physical_bindingContext;
                    BackCard.BindingContext = AppStaticResources.physical_bindingContext;
                }
                catch (Exception ex)
                {
                    AppStaticResources.Logger.LogError("PhysicalCardPage.ApplyQueryAttributes", ex.Message);
                }
            }

        // Modèle d'affichage d'une transaction (Transactions)
        DataTemplate CreateTransactionTemplate()
        {
            // The factory lambda runs once per item the list realizes, so each row gets its own
            // controls. The binding paths type, date, amount and currency are resolved against
            // that item.
            return new DataTemplate(() =>
            {
                var typeLabel = new Label
                {
                    FontFamily = "SourceSansProBold",
                    Padding = new Thickness(0)
                };
                typeLabel.SetBinding(Label.TextProperty, "type");
                typeLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Button/Button2");
                typeLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
                // SetValue with a looked-up resource reads the color once, when the row is built.
                // A missing key yields null. The style and size above, by contrast, are dynamic
                // and follow later resource changes.
                typeLabel.SetValue(Label.TextColorProperty, GetStaticResource("bluelabel"));

                var dateLabel = new Label
                {
                    FontFamily = "SourceSansProBold",
                    Padding = new Thickness(0)
                };
                dateLabel.SetBinding(Label.TextProperty, "date");
                dateLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Button/Button2");
                dateLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
                dateLabel.SetValue(Label.TextColorProperty, GetStaticResource("black"));

                var headerStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Padding = new Thickness(0)
                };
                headerStack.Children.Add(typeLabel);
                headerStack.Children.Add(dateLabel);
                // Type sits above date in row 0 of contentGrid; amountGrid takes row 1 below it.
                Grid.SetRow(headerStack, 0);
                Grid.SetColumn(headerStack, 0);

                var amountLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.End,
                    VerticalOptions = LayoutOptions.End
                };
                amountLabel.SetBinding(Label.TextProperty, "amount");
                amountLabel.SetDynamicResource(VisualElement.StyleProperty, "Money_Red");
                amountLabel.SetDynamicResource(Label.FontSizeProperty, "Size22");
                Grid.SetRow(amountLabel, 0);
                Grid.SetColumn(amountLabel, 0);

                var currencyLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.End,
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, 0, 2)
                };
                currencyLabel.SetBinding(Label.TextProperty, "currency");
                currencyLabel.SetDynamicResource(VisualElement.StyleProperty, "Currency_Red");
                Grid.SetRow(currencyLabel, 0);
                Grid.SetColumn(currencyLabel, 1);

                var amountGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                // The amount fills the star column and is right-aligned against the fixed 30-unit
                // currency column to its right.
                amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                amountGrid.Children.Add(amountLabel);
                amountGrid.Children.Add(currencyLabel);
                Grid.SetRow(amountGrid, 1);
                Grid.SetColumn(amountGrid, 0);

                var contentGrid = new Grid
                {
                    Padding = new Thickness(10),
                    Margin = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                contentGrid.Children.Add(headerStack);
                contentGrid.Children.Add(amountGrid);

                // A 7-unit vertical strip on the left edge of each row, drawn with a fixed color
                // rather than a resource.
                var accentBar = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Start,
                    WidthRequest = 7,
                    BackgroundColor = new Color(0.5019608f, 0.42352942f, 1f, 1f)
                };

                var rowStack = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                rowStack.Children.Add(accentBar);
                rowStack.Children.Add(contentGrid);

                // The rounded corners and the drop shadow, offset 5 units downward, frame the
                // strip and content. The white background is set from resources just below.
                var border = new Border
                {
                    Margin = new Thickness(2, 5),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
                    Shadow = new Shadow
                    {
                        Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                        Offset = new Point(0, 5),
                        Radius = 10f,
                        Opacity = 0.3f
                    },
                    Content = rowStack
                };
                border.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("white"));

                var outerStack = new StackLayout
                {
                    Spacing = 0,
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                outerStack.Children.Add(border);

                // ViewCell wraps the tree because this template targets cell-based lists.
                return new ViewCell { View = outerStack };
            });
        }

        /// <summary>
        /// Page resources are searched first, so a key defined there hides the application-level
        /// entry with the same name. Null is returned when neither dictionary holds the key.
        /// </summary>
        object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            object appValue = null;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out appValue))
            {
                return appValue;
            }
            return null;
        }
    
        }
    }
