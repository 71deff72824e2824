using System.Reflection;

namespace AutoCAD.Extensions.UI.Utilities
{
   /// <summary>
   /// Information an add-in assembly gives about itself.
   /// </summary>
   public static class AddinAssemblyInformation
   {
      /// <summary>
      /// Gets the copyright of the assembly, or an empty string if it has none.
      /// </summary>
      /// <param name="assembly">The add-in assembly.</param>
      public static string GetAddinCopyright(Assembly assembly)
      {
         return assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
      }
   }
}
