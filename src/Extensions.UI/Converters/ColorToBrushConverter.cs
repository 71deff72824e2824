/*
 * Converts an AutoCAD color into a solid WPF brush with the same ARGB bytes, and a solid brush
 * back into an AutoCAD color. Any other input gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using ADColors = Autodesk.AutoCAD.Colors;
using Drawing = System.Drawing;

namespace AutoCAD.Extensions.UI.Converters
{
    /// <summary>
    /// Convert an <see cref="ADColors.Color"/> value to a <see cref="SolidColorBrush"/> value and
    /// back.
    /// </summary>
    public class ColorToBrushConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is ADColors.Color c)
                return new SolidColorBrush(Color.FromArgb(c.ColorValue.A, c.ColorValue.R, c.ColorValue.G, c.ColorValue.B));
            return null;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Only a SolidColorBrush carries a single color, so any other brush type falls through
            // to null.
            if (value is SolidColorBrush b)
                return ADColors.Color.FromColor(Drawing.Color.FromArgb(b.Color.A, b.Color.R, b.Color.G, b.Color.B));
            return null;
        }
    }
}
