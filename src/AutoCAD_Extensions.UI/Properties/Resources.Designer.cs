using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace AutoCAD.Extensions.UI.Properties
{
   /// <summary>
   /// A strongly-typed resource class for looking up localized strings.
   /// </summary>
   [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
   [DebuggerNonUserCode]
   public class Resources
   {
      private static ResourceManager resourceMan;

      private static CultureInfo resourceCulture;

      internal Resources()
      {
      }

      /// <summary>
      /// Returns the cached ResourceManager instance used by this class.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public static ResourceManager ResourceManager
      {
         get
         {
            if (resourceMan == null)
            {
               resourceMan = new ResourceManager("AutoCAD.Extensions.UI.Properties.Resources", typeof(Resources).Assembly);
            }
            return resourceMan;
         }
      }

      /// <summary>
      /// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public static CultureInfo Culture
      {
         get { return resourceCulture; }
         set { resourceCulture = value; }
      }

      public static string About
      {
         get { return ResourceManager.GetString("About", resourceCulture); }
      }

      public static string Back
      {
         get { return ResourceManager.GetString("Back", resourceCulture); }
      }

      public static string C3D_Toolbox
      {
         get { return ResourceManager.GetString("C3D_Toolbox", resourceCulture); }
      }

      public static string Cancel
      {
         get { return ResourceManager.GetString("Cancel", resourceCulture); }
      }

      public static string CK_Apps
      {
         get { return ResourceManager.GetString("CK_Apps", resourceCulture); }
      }

      public static string CK_Pipes
      {
         get { return ResourceManager.GetString("CK_Pipes", resourceCulture); }
      }

      public static string CK_Roads
      {
         get { return ResourceManager.GetString("CK_Roads", resourceCulture); }
      }

      public static string Help
      {
         get { return ResourceManager.GetString("Help", resourceCulture); }
      }

      public static string Next
      {
         get { return ResourceManager.GetString("Next", resourceCulture); }
      }

      public static string NoHelpFound
      {
         get { return ResourceManager.GetString("NoHelpFound", resourceCulture); }
      }

      public static string NoHelpFoundLog
      {
         get { return ResourceManager.GetString("NoHelpFoundLog", resourceCulture); }
      }

      public static string Vehicle_Tracking
      {
         get { return ResourceManager.GetString("Vehicle_Tracking", resourceCulture); }
      }
   }
}
