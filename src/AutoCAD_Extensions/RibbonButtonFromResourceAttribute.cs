/*
 * A ribbon button description that takes its text, tooltip, help link and icons from a
 * ResourceManager built on first use from the given resource type. Strings come back as the stored
 * value, or the key itself when the key has no resource, or null when the key is empty. An image
 * resource may be an Icon, a Bitmap or a XAML string, and any other type gives null. Dark variants
 * use the same key with DarkSuffix appended. Nothing is cached here, so each image request reads
 * and converts the resource again.
 */
using NLog;
using System;
using System.Drawing;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using AutoCAD.Extensions.UI.Utilities;
using Size = System.Windows.Size;

namespace AutoCAD.Extensions.UI.Runtime
{
   public class RibbonButtonFromResourceAttribute : AbstractRibbonButtonAttribute
   {
      /// <summary>
      /// Lazy delays creating the ResourceManager until the first lookup.
      /// </summary>
      private readonly Lazy<ResourceManager> _ribbonResources;
      private ResourceManager RibbonResources => _ribbonResources.Value;

      public string TextKey { get; set; }

      public override string GetText()
      {
         return getResourceString(TextKey);
      }

      public string ToolTipKey { get; set; }

      public override string? GetToolTip()
      {
         return getResourceString(ToolTipKey);
      }

      public string HelpSourceKey { get; set; }

      /// <summary>
      /// A help key that resolves to non-empty text must be an absolute URI; otherwise the base
      /// class supplies the help source.
      /// </summary>
      public override Uri? GetHelpSource(AutoCADAddin addin)
      {
         var helpSource = getResourceString(HelpSourceKey);

         if (!string.IsNullOrEmpty(helpSource))
            return new Uri(helpSource);

         return base.GetHelpSource(addin);
      }

      public string LargeImageKey { get; set; }

      public override ImageSource GetLargeImage(ILogger logger)
      {
         return getImageSource(LargeImageKey, new Size(32, 32));
      }

      public override ImageSource GetLargeImageDark(ILogger logger)
      {
         // With no large image key there is no dark variant; otherwise the dark key is, for
         // example, "Draw" + DarkSuffix.
         if (!string.IsNullOrEmpty(LargeImageKey))
            return getImageSource(LargeImageKey + DarkSuffix, new Size(32, 32));

         return null;
      }

      public string SmallImageKey { get; set; }

      public override ImageSource GetSmallImage(ILogger logger)
      {
         return getImageSource(SmallImageKey, new Size(32, 32));
      }

      public override ImageSource GetSmallImageDark(ILogger logger)
      {
         if (!string.IsNullOrEmpty(SmallImageKey))
            return getImageSource(SmallImageKey + DarkSuffix, new Size(32, 32));

         return null;
      }

      public RibbonButtonFromResourceAttribute(Type ribbonResources)
      {
         _ribbonResources = new Lazy<ResourceManager>(() => new ResourceManager(ribbonResources));
      }

      private string getResourceString(string key)
      {
         // A missing resource falls back to the key, so TextKey "Btn_Draw" with no entry shows
         // "Btn_Draw" as the button text.
         if (!string.IsNullOrEmpty(key))
            return RibbonResources.GetString(key) ?? key;

         return null;
      }

      private ImageSource? getImageSource(string resourceKey, Size size)
      {
         if (!string.IsNullOrEmpty(resourceKey))
         {
            // GetObject returns null for an unknown key, and that case falls to the default branch
            // below.
            object res = RibbonResources.GetObject(resourceKey);

            switch (res)
            {
               case Icon icon:
                  return icon.ToImageSource();
               case Bitmap bitmap:
                  return bitmap.ToImageSource();
               // A string resource is taken as XAML markup, parsed, and drawn at the requested
               // size.
               case string xamlString:
               {
                  object content = XamlReader.Parse(xamlString);
                  return content.XamlToDrawing(size);
               }
               default:
               {
                  return null;
               }
            }
         }

         return null;
      }
   }
}
