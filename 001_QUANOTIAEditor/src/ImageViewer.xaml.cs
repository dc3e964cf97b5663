/*
 * Opens a window that displays the image at a given file path and appends the file's name to the
 * window title.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using QUANOTIA.icons;

namespace QUANOTIA.Editor
{
    /// <summary>
    /// Interaction logic for ImageViewer.xaml
    /// </summary>
    public partial class ImageViewer : Window
    {
        public ImageViewer(string FileName)
        {
            InitializeComponent();
            Icon = SoftwareIcons.GetIconImageSource("Icon");

            // Keeps the text after the last backslash, so "C:\pics\a.png" gives "a.png"; with no
            // backslash, the index is -1 and the whole string is kept.
            Title += " - " + FileName.Substring(FileName.LastIndexOf(@"\") + 1);
            MainImage.Source = new BitmapImage(new System.Uri(FileName));
        }
    }
}
