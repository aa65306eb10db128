namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BgDarkTheme : ContentView
    {
        public static readonly BindableProperty CustomControlTemplateProperty =
     BindableProperty.Create("CustomControlTemplate",
    typeof(string), typeof(BgDarkTheme),
    string.Empty,
     BindingMode.TwoWay,
     null,
    null);
        public BgDarkTheme()
        {
            InitializeComponent();
        }
        public string CustomControlTemplate
        { //Not really a need to implement get, but in-case if this control is being used else where. just implementing get as well
            get { return (string)GetValue(CustomControlTemplateProperty); }
            set
            {
                SetValue(CustomControlTemplateProperty, value);
                // Only a non-empty key shows the template; null or empty leaves the current
                // template and its visibility unchanged. Bindings that call SetValue directly skip
                // this block.
                if (!string.IsNullOrEmpty(value))
                {
                    controlTemplate.IsVisible = true;
                    // The key must exist in the application resources or the lookup throws; a
                    // resource that is not a ControlTemplate yields null.
                    controlTemplate.ControlTemplate = Microsoft.Maui.Controls.Application.Current.Resources[value] as ControlTemplate;
                }
            }
        }
    }
}
