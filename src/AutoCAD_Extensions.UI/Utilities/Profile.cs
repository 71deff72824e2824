using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// Represents an AutoCAD <see cref="Profile"/>.
   /// </summary>
   public class Profile
   {
      /// <summary>
      /// Null means Country has not been computed yet. An empty result from a failed match is
      /// cached as well.
      /// </summary>
      private string? _country;
      /// <summary>
      /// Initializes a new instance of the <see cref="Profile"/> class.
      /// </summary>
      /// <param name="global">The global configuration.</param>
      /// <param name="name">The name of the profile.</param>
      public Profile(IConfigurationSection global, string name)
      {
         // A missing AllUsersFolder reads as an empty string, and new DirectoryInfo with an empty
         // path throws ArgumentException.
         var allUsers = new DirectoryInfo((string)global.ReadProperty("AllUsersFolder", string.Empty));
         // Creates the Data folder if it is absent; otherwise it returns the existing one.
         DataDir = allUsers.CreateSubdirectory("Data");
         Name= name;
      }

      /// <summary>
      /// Gets the current <see cref="Profile"/>.
      /// </summary>
      /// <value>The current profile.</value>
      public static Profile Current
      {
         // Every access builds a new Profile. The Country cache therefore lasts only per instance,
         // and the Data folder is checked again each time.
         get { return new Profile(Application.UserConfigurationManager.OpenGlobalSection(), (string)Application.GetSystemVariable("CProfile")); }
      }

      /// <summary>
      /// Gets the country of the profile.
      /// </summary>
      /// <value>The country.</value>
      public string Country
      {
         get
         {
            if (_country == null)
            {
               // Takes the word characters after the first "C3D_". For example, "C3D_Germany"
               // gives "Germany" and "C3D_DE-X" gives "DE". A name without "C3D_" gives an empty
               // string.
               _country = System.Text.RegularExpressions.Regex.Match(Name,@"(?:C3D_)(?<country>\w+)")
                                                              .Groups["country"]
                                                              .Value;
            }
            return _country;
         }
      }

      /// <summary>
      /// Gets the directory for AutoCAD data like *.ini? files.
      /// </summary>
      /// <value>The data dir.</value>
      public DirectoryInfo DataDir { get; }

      /// <summary>
      /// Gets the name of the profile.
      /// </summary>
      /// <value>The name.</value>
      public string Name { get; }

      /// <summary>
      /// Returns a <see cref="string" /> that represents this instance.
      /// </summary>
      /// <returns>A <see cref="string" /> that represents this instance.</returns>
      public override string ToString()
      {
         return Name;
      }
   }
}
