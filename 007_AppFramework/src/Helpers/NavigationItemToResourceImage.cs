/*
 * Turns an ENavigationItem into a WPF ImageSource built from a bitmap in Resources for ten mapped
 * items. Any other value is passed through unchanged. BitmapToImageSource copies the bitmap
 * through a GDI handle and frees that handle once the copy exists.
 */
using AppFramework.Enumerations;
using System;
using System.Windows.Data;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;
using AppFramework.Properties;

namespace AppFramework.Helpers
{
    public class NavigationItemToResourceImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The nullable cast gives null for null or for any value that is not a boxed
            // ENavigationItem.
            ENavigationItem? navType = value as ENavigationItem?;
            if (navType != null)
            {
                switch (navType)
                {
                    case ENavigationItem.NewDocument: return BitmapToImageSource(Resources.NewSolutionImage); 
                    case ENavigationItem.OpenDocument: return BitmapToImageSource(Resources.OpenSolutionImage);
                    case ENavigationItem.OpenStack: return BitmapToImageSource(Resources.OpenStackSolutionImage);
                    case ENavigationItem.Commit: return BitmapToImageSource(Resources.CommitImage);
                    case ENavigationItem.SaveCopyToLocal: return BitmapToImageSource(Resources.SaveCopyToLocalImage); 
                    case ENavigationItem.ConfigNew: return BitmapToImageSource(Resources.AddConfigurationImage);
                    case ENavigationItem.PresetNew: return BitmapToImageSource(Resources.AddPresetImage);
                    case ENavigationItem.SaveDocument: return BitmapToImageSource(Resources.SaveSolutionImage);
                    case ENavigationItem.Connect: return BitmapToImageSource(Resources.ConnectImage);
                    case ENavigationItem.Disconnect: return BitmapToImageSource(Resources.DisconnectImage);
                }
            }
            // Unmapped items and non-enum values come back unchanged rather than as an image.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The P/Invoke releases the GDI bitmap handle created by GetHbitmap.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Convert Bitmap to ImageSource
        /// </summary>
        private ImageSource BitmapToImageSource(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                // Each call allocates a new GDI handle, so every conversion must release its own
                // handle.
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    // The pixels are copied into a managed BitmapSource, so the handle can be
                    // deleted right after. Int32Rect.Empty takes the whole bitmap.
                    return Imaging.CreateBitmapSourceFromHBitmap(
                       hBitmap,
                       IntPtr.Zero,
                       Int32Rect.Empty,
                       BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    // The finally block frees the handle even if creating the BitmapSource throws.
                    DeleteObject(hBitmap);
                }
            }
            // A null bitmap gives a null image.
            return null;
        }
    }
}
