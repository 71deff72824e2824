/*
 * Binds a bool, such as a radio button's check state, to one enum value given as the converter
 * parameter; writing true back returns that parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AutoCAD.Extensions.UI.Converters
{
   public class EnumBooleanConverter : BooleanConverter, IValueConverter
   {
      public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
      {
         // A null value is always false, even with Reverse set; otherwise Reverse turns a match
         // into false.
         return value != null && (value.Equals(parameter) ^ Reverse);
      }

      /// <summary>
      /// Writing false back (or true with Reverse) returns Binding.DoNothing, so the source keeps
      /// its value.
      /// </summary>
      public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
      {
         if (value.Equals(true) ^ Reverse)
            return parameter;
         return Binding.DoNothing;
      }
   }
}
