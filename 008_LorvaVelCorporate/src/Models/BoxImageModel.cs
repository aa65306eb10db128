/*
 * Data for one menu tile: icon, text, colors, privilege and order. Only IsMenuEnabled, MenuOpacity
 * and MenuTextFontAttribute raise PropertyChanged, so a bound view follows later changes to those
 * three. The other properties are plain auto-properties, and changes to them reach a view only if
 * they are set before it binds.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FontAttributes = Microsoft.Maui.Controls.FontAttributes;
using ImageSource = Microsoft.Maui.Controls.ImageSource;
using Style = Microsoft.Maui.Controls.Style;
namespace LorvaVel.Corporate.Models

{
    public class BoxImageModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Menus start half transparent (0.50) until MenuOpacity is set.
        /// </summary>
        private double _MenuOpacity = 0.50;
        public ImageSource imageSource { get; set; }
        public bool toggled { get; set; }
        public string IconText { get; set; }
        public Color BoxColor { get; set; }
        public string TextDescription { get; set; }

        private bool _IsMenuEnabled;
        public bool IsMenuEnabled
        {
            get { return _IsMenuEnabled; }
            set
            {
                _IsMenuEnabled = value;
                // Passes the name explicitly, so the CallerMemberName default on OnPropertyChanged
                // is not used here.
                OnPropertyChanged("IsMenuEnabled");
            }
        }
        public bool HasPrivilage { get; set; }
        public string FrameID { get; set; }
        public int order { get; set; }
        public string MenuName { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name; called with no argument, it uses the caller's
        /// member name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public double MenuOpacity
        {
            get { return _MenuOpacity; }
            set
            {
                _MenuOpacity = value;
                OnPropertyChanged("MenuOpacity");
            }
        }

        private FontAttributes _MenuTextFontAttribute;

        public FontAttributes MenuTextFontAttribute
        {
            get { return _MenuTextFontAttribute; }
            set
            {
                _MenuTextFontAttribute = value;
                OnPropertyChanged("MenuTextFontAttribute");
            }
        }

        public Color TextColor { get; set; }
    }
}
