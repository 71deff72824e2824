using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Size = System.Windows.Size;

namespace AutoCAD.Extensions.UI.Utilities
{
   /// <summary>
   /// Extensions that make an <see cref="ImageSource"/> of XAML content, icons and bitmaps.
   /// </summary>
   public static class ImageSourceExtensions
   {
      /// <summary>
      /// Makes an image of loaded XAML content: an <see cref="ImageSource"/> as it is, a <see cref="System.Windows.Media.Drawing"/>
      /// as a <see cref="DrawingImage"/>, a <see cref="UIElement"/> rendered at <paramref name="size"/>.
      /// </summary>
      /// <param name="xaml">The loaded XAML content.</param>
      /// <param name="size">The size of the image.</param>
      /// <returns>The image, or null if the content is none of these.</returns>
      public static ImageSource? XamlToDrawing(this object xaml, Size size)
      {
         switch (xaml)
         {
            case ImageSource image:
               return image;
            case System.Windows.Media.Drawing drawing:
               return new DrawingImage(drawing);
            case UIElement element:
               element.Measure(size);
               element.Arrange(new Rect(size));
               var bitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
               bitmap.Render(element);
               return bitmap;
            default:
               return null;
         }
      }

      /// <summary>
      /// Makes an image of an icon.
      /// </summary>
      public static ImageSource ToImageSource(this Icon icon)
      {
         return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
      }

      /// <summary>
      /// Makes an image of a bitmap.
      /// </summary>
      public static ImageSource ToImageSource(this Bitmap bitmap)
      {
         var hBitmap = bitmap.GetHbitmap();
         try
         {
            return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
         }
         finally
         {
            DeleteObject(hBitmap);
         }
      }

      [DllImport("gdi32.dll")]
      private static extern bool DeleteObject(IntPtr hObject);
   }
}
