/*
 * A ribbon button description whose text, tooltip and optional help link are set as plain
 * attribute properties, and whose icons are given as URIs. Each of the four icon variants (large
 * or small, normal or dark) is loaded on first request at 32×32 or 16×16 and cached in its own
 * field. GetImage picks the loader by extension, using the XAML reader for ".xaml" and BitmapImage
 * for anything else. It logs failures at debug level and returns null, and a null result is not
 * cached, so the next request tries the load again.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AutoCAD.Extensions.UI.Utilities;
using NLog;

namespace AutoCAD.Extensions.UI.Runtime
{
   public class RibbonButtonAttribute : AbstractRibbonButtonAttribute
   {
      /// <summary>
      /// Matches the final extension, for example ".png" in "icons/line.png", so GetImage can
      /// insert DarkSuffix in front of it.
      /// </summary>
      public static Regex DarkImageRegex = new Regex(@"\.[\w]+$");
      private ImageSource? _largeImageSource;
      private ImageSource? _largeImageDarkSource;
      private ImageSource? _smallImageSource;
      private ImageSource? _smallImageDarkSource;
      private readonly string _largeImage;
      private readonly string _smallImage;

      public override string GetText()
      {
         return Text;
      }

      public string ToolTip { get; set; }

      public override string GetToolTip()
      {
         return ToolTip;
      }

      public string HelpSource { get; set; }

      /// <summary>
      /// A non-empty HelpSource must be an absolute URI, or the Uri constructor throws. When it is
      /// empty, the base class decides.
      /// </summary>
      public override Uri GetHelpSource(AutoCADAddin addin)
      {
         if (!string.IsNullOrEmpty(HelpSource))
            return new Uri(HelpSource);

         return base.GetHelpSource(addin);
      }

      public string Text { get; set; } = string.Empty;
      /// <summary>
      /// An empty image URI means no image, and its getters return null without trying to load one.
      /// </summary>
      public RibbonButtonAttribute(string largeImage = "", string smallImage = "")
      {
         _largeImage = largeImage;
         _smallImage = smallImage;
      }

      /// <summary>
      /// Gets the large image and scales it accordingly.
      /// </summary>
      /// <value>The large image.</value>
      public override ImageSource? GetLargeImage(ILogger logger)
      {
         // Retries on every call while the load keeps failing, because a null result leaves the
         // cache empty.
         if (_largeImageSource == null && !string.IsNullOrWhiteSpace(_largeImage))
         {
            _largeImageSource = GetImage(_largeImage, false, new Size(32, 32), logger);
         }
         return _largeImageSource;
      }

      public override ImageSource? GetLargeImageDark(ILogger logger)
      {
         if (_largeImageDarkSource == null && !string.IsNullOrWhiteSpace(_largeImage))
         {
            _largeImageDarkSource = GetImage(_largeImage, true, new Size(32, 32), logger);
         }
         return _largeImageDarkSource;
      }

      public override ImageSource? GetSmallImage(ILogger logger)
      {
         if (_smallImageSource == null && !string.IsNullOrWhiteSpace(_smallImage))
         {
            _smallImageSource = GetImage(_smallImage, false, new Size(16, 16), logger);
         }
         return _smallImageSource;
      }

      public override ImageSource? GetSmallImageDark(ILogger logger)
      {
         if (_smallImageDarkSource == null && !string.IsNullOrWhiteSpace(_smallImage))
         {
            _smallImageDarkSource = GetImage(_smallImage, true, new Size(16, 16), logger);
         }
         return _smallImageDarkSource;
      }

      /// <summary>
      /// Gets image from xaml.
      /// </summary>
      /// <param name="imageUri">The image URI.</param>
      /// <param name="size">The size.</param>
      /// <returns></returns>
      private ImageSource? GetXamlImage(string imageUri, Size size)
      {
         // Reads the XAML from an application resource stream and then turns the loaded object
         // into a drawing of the requested size.
         var loadedImage = XamlReader.Load(Application.GetResourceStream(new Uri(imageUri)).Stream);
         return loadedImage.XamlToDrawing(size);
      }

      private ImageSource? GetImage(string imageUri, bool dark, Size size, ILogger logger)
      {
         if (dark)
            imageUri = DarkImageRegex.Replace(imageUri, DarkSuffix + "$&");

         try
         {
            // The check ignores case, so ".XAML" also takes the XAML path.
            if (imageUri.ToLower().EndsWith(".xaml"))
            {
               return GetXamlImage(imageUri, size);
            }
            else
            {
               return new BitmapImage(new Uri(imageUri));
            }
         }
         catch (System.IO.IOException)
         {
            // An IOException gets a short "not found" debug message. Any other exception is logged
            // with its details in the next handler, and both paths fall through to return null.
            if (dark)
               logger.Debug("Dark Image " + imageUri + " not found. Using bright instead.");
            else
               logger.Debug("Image " + imageUri + " not found.");
         }
         catch (System.Exception ex)
         {
            if (dark)
               logger.Debug(ex, "Error getting dark Image " + imageUri + ". Using bright instead.");
            else
               logger.Debug(ex, "Error getting Image " + imageUri + ".");
         }
         return null;
      }
   }
}
