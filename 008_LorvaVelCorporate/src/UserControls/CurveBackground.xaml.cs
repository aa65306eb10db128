/*
 * Holds a curved background's height, color and margin as bindable properties, defaulting to 120,
 * #0a3b7d and -20 left and right. The height and color setters also copy each value into fields of
 * the XAML element drw, so only assignments made through these setters reach it.
 */
using LorvaVel.Corporate.Drawable;

namespace LorvaVel.Corporate.UserControls
{
    public partial class CurveBackground : ContentView
    {
        public static readonly BindableProperty CurveHeightProperty =
    BindableProperty.Create("CurveHeight",
    typeof(int), typeof(CurveBackground),
    120,
     BindingMode.TwoWay,
     null,
    null);

        public static readonly BindableProperty CurveColorProperty =
   BindableProperty.Create("CurveColor",
   typeof(Color), typeof(CurveBackground),
   Color.FromArgb("#0a3b7d"),
    BindingMode.TwoWay,
    null,
    null);
        public static readonly BindableProperty CurveMarginProperty =
 BindableProperty.Create("CurveMargin",
 typeof(Thickness), typeof(CurveBackground),
 new Thickness(-20, 0,-20, 0),
  BindingMode.TwoWay,
  null,
 null);
        public CurveBackground()
        {
            InitializeComponent();
            // Replaces the -20 horizontal default, so each new instance starts with -60 left and
            // right.
            CurveMargin = new Thickness(-60,0,-60,0);
        }
        public int CurveHeight
        {
            get { return (int)GetValue(CurveHeightProperty); }
            set { SetValue(CurveHeightProperty, value);
                // drw keeps its own copy, which this assignment keeps in step.
                drw.height = value;
            }
        }
        public Color CurveColor
        {
            get { return (Color)GetValue(CurveColorProperty); }
            set { SetValue(CurveColorProperty, value);
                drw.color = value;
            }
        }
        public Thickness CurveMargin
        {
            get { return (Thickness)GetValue(CurveMarginProperty); }
            set { SetValue(CurveMarginProperty, value);
               
            }
        }
    }
}
