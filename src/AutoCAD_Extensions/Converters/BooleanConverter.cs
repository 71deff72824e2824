/*
 * Shared base that gives boolean converters a Reverse flag that inverts their result.
 */
namespace AutoCAD.Extensions.UI.Converters
{
   public abstract class BooleanConverter
   {
      public bool Reverse { get; set; }
   }
}
