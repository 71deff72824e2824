// Stands in for AutoCAD's API (Autodesk.AutoCAD.Colors): only the members this project calls.
namespace Autodesk.AutoCAD.Colors
{
   /// <summary>
   /// An AutoCAD color.
   /// </summary>
   public class Color
   {
      private Color(System.Drawing.Color value)
      {
         ColorValue = value;
      }

      public System.Drawing.Color ColorValue { get; }

      public static Color FromColor(System.Drawing.Color value)
      {
         return new Color(value);
      }
   }
}
