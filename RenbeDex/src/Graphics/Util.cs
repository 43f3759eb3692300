using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RenbeDex.Graphics
{
    internal static class Util
    {
        /// <summary>
        /// Marks the first letter as the access key ("OK" becomes "_OK") unless the text has one.
        /// </summary>
        internal static string TryAddKeyboardAccellerator(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Contains("_"))
            {
                return text;
            }
            return "_" + text;
        }

        internal static ImageSource ToImageSource(Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
