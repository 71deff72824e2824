/*
 * A binding converter between System.Drawing colors and WPF colors that copies the alpha, red,
 * green and blue bytes. Values of any other type map to DefaultColor in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Media;

using Drawing = System.Drawing;

namespace AutoCAD.Extensions.UI.Converters
{
    public class ColorConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Used whenever the input is not a color of the expected type.
        /// </summary>
        public Color DefaultColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Drawing.Color c)
                return Color.FromArgb(c.A, c.R, c.G, c.B);
            else
                return DefaultColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color c = value is Color ? (Color)value : DefaultColor;
            return Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }
    }
}
