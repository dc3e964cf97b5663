using System;
using System.IO;
using System.Runtime.InteropServices;
using QUANOTIA.icons.Properties;

namespace QUANOTIA.icons
{
    /// <summary>
    /// Provides a set of static (shared in Visual Basic) methods and properties to return icons and images by name.
    /// </summary>
    public class SoftwareIcons
    {
        /// <summary>
        /// Frees the GDI bitmap handle that GetHbitmap creates; the handle is not released any
        /// other way, so each conversion would leak one.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Gets specified icon with a Name. 
        /// Use:    SoftwareIcons.GetIcon("Management")
        ///         SoftwareIcons.GetIcon("Icon")
        /// </summary>
        public static System.Drawing.Icon GetIcon(string Name)
        {
            // Looks up "I_" + Name in the current UI culture. An unknown name gives null rather
            // than throwing.
            return (System.Drawing.Icon)Resources.ResourceManager.GetObject("I_" + Name);
        }




        /// <summary>
        /// Gets specified image with a Name. 
        /// Use:    SoftwareIcons.GetImage("Software")
        ///         SoftwareIcons.GetImage("Bold")
        /// </summary>
        public static System.Drawing.Image GetImage(string Name)
        {
            return (System.Drawing.Image)Resources.ResourceManager.GetObject("P_" + Name);
        }


        /// <summary>
        /// Gets specified image with a Name. 
        /// Use:    SoftwareIcons.GetImageImageSource("Software")
        ///         SoftwareIcons.GetImageImageSource("Bold")
        /// </summary>
        public static System.Windows.Media.ImageSource GetImageImageSource(string Name)
        {
            System.Drawing.Bitmap oImage = (System.Drawing.Bitmap)Resources.ResourceManager.GetObject("P_" + Name);
            // An unknown name leaves oImage null, so this call throws.
            IntPtr hBitmap = oImage.GetHbitmap();
            System.Windows.Media.ImageSource oImageSource;
            try
            {
                oImageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // In finally so the handle is freed even when the conversion throws.
                DeleteObject(hBitmap);
            }

            oImage.Dispose();

            return oImageSource;
        }


        /// <summary>
        /// Gets specified icon with a Name. 
        /// Use:    SoftwareIcons.GetIconImageSource("Management")
        ///         SoftwareIcons.GetIconImageSource("Icon")
        /// </summary>
        public static System.Windows.Media.ImageSource GetIconImageSource(string Name)
        {
            System.Drawing.Icon oImage = (System.Drawing.Icon)Resources.ResourceManager.GetObject("I_" + Name);

            MemoryStream ms = new MemoryStream();
            oImage.Save(ms);
            // Saving leaves the position at the end; BitmapFrame.Create reads from the current
            // position, so the stream must be rewound first.
            ms.Seek(0, SeekOrigin.Begin);
            oImage.Dispose();

            return System.Windows.Media.Imaging.BitmapFrame.Create(ms);
        }
    }

    }
