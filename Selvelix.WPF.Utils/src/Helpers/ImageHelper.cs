namespace Selvelix.WPF.Utils.Helpers
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows;

    using PackUri = System.Uri;

    /// <summary>
    /// Provides helper methods for images.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Gets the icon from an image located at specified path.
        /// </summary>
        /// <param name="imageUri">The image URI.</param>
        /// <returns>The icon created from the image.</returns>
        public static Icon GetIconForImage(PackUri imageUri)
        {
            Stream iconStream = Application.GetResourceStream(imageUri).Stream;
            Bitmap image = new Bitmap(iconStream);
            // Icon.FromHandle does not take ownership of the handle made by GetHicon, so disposing
            // the returned icon does not release that handle.
            IntPtr iconHandle = image.GetHicon();
            return Icon.FromHandle(iconHandle);
        }
    }
}
