using System.IO.Packaging;
using System.Windows;

namespace AutoCAD.Extensions.UI.Dialogs
{
   /// <summary>
   /// A <see cref="ResourceDictionary"/> that loads the library's XAML by its pack URI, also in a host such as AutoCAD
   /// that has no WPF <see cref="Application"/> to register the pack scheme.
   /// </summary>
   public class AutoCADExtensionsResourceDictionary : ResourceDictionary
   {
      static AutoCADExtensionsResourceDictionary()
      {
         //reading the scheme registers pack:// URIs
         _ = PackUriHelper.UriSchemePack;
      }
   }
}
