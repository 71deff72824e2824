using NLog;
using System;
using System.Windows.Media;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// Put on a command method, makes <see cref="AddinRibbon"/> show a ribbon button for the command.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public abstract class AbstractRibbonButtonAttribute : Attribute
   {
      /// <summary>
      /// The suffix of the name of an image for the dark color theme.
      /// </summary>
      public const string DarkSuffix = "_dark";

      /// <summary>
      /// Gets the text of the button.
      /// </summary>
      public abstract string? GetText();

      /// <summary>
      /// Gets the tooltip of the button.
      /// </summary>
      public abstract string? GetToolTip();

      /// <summary>
      /// Gets the help shown from the tooltip; by default the add-in's <see cref="AutoCADAddin.HelpFile"/>.
      /// </summary>
      /// <param name="addin">The add-in.</param>
      public virtual Uri? GetHelpSource(AutoCADAddin addin)
      {
         return new Uri(addin.HelpFile.FullName);
      }

      /// <summary>
      /// Gets the large image (32x32).
      /// </summary>
      public abstract ImageSource? GetLargeImage(ILogger logger);

      /// <summary>
      /// Gets the large image for the dark color theme.
      /// </summary>
      public abstract ImageSource? GetLargeImageDark(ILogger logger);

      /// <summary>
      /// Gets the small image (16x16).
      /// </summary>
      public abstract ImageSource? GetSmallImage(ILogger logger);

      /// <summary>
      /// Gets the small image for the dark color theme.
      /// </summary>
      public abstract ImageSource? GetSmallImageDark(ILogger logger);
   }
}
