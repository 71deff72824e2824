using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AutoCAD.Extensions.UI.Converters
{
    /// <summary>
    /// An abstract class for all Visibility <see cref="IValueConverter">ValueConverter</see>
    /// </summary>
    public abstract class VisibilityConverter
    {
        /// <summary>
        /// true: <see cref="System.Windows.Visibility.Collapsed"/>,
        /// false: <see cref="System.Windows.Visibility.Hidden"/>.
        /// default is: false
        /// </summary>
        public bool Collapse { get; set; }

        /// <summary>
        /// true: The result of the condition is inverted.
        /// </summary>
        public bool Reverse { get; set; }
    }

    /// <summary>
    /// A <see cref="SingleVisibilityConverter"/> converts a single bound value to a
    /// <see cref="Visibility"/>. The condition is evaluated by <c>isTrue</c> and inverted if
    /// Reverse is true.
    /// </summary>
    public  abstract class SingleVisibilityConverter : VisibilityConverter, IValueConverter
    {
        protected abstract bool isTrue(object value, object? parameter = null);

        public abstract object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture);

        public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
        {
            // The result is visible when exactly one of isTrue and Reverse holds. For example,
            // false with Reverse=true gives Visible. Otherwise Collapse picks Collapsed or Hidden.
            return (isTrue(value, parameter) != Reverse) ?
                    Visibility.Visible :
                    Collapse ? Visibility.Collapsed : Visibility.Hidden;
        }
    }

    public class BooleanVisibilityConverter : SingleVisibilityConverter
    {
        protected override bool isTrue(object value, object? parameter = null)
        {
            // Null and non-bool values count as false.
            return (value as bool?) == true;
        }

        public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Collapsed and Hidden both count as not visible. The cast fails for null or for a
            // value that is not a Visibility.
            return (Visibility)value! == Visibility.Visible ? !Reverse : Reverse;
        }
    }

    public class NullVisibilityConverter : SingleVisibilityConverter
    {
        protected override bool isTrue(object value, object? parameter = null)
        {
            return value is not null;
        }

        public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Nullness cannot be turned back into a value, so the source is left unchanged.
            return Binding.DoNothing;
        }
    }
}
