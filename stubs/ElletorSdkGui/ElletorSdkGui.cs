// Stand-in for the vendor's Elletor SDK settings library (elletorSdkGui.dll) and its runtime
// settings window: it "loads" the library when the file is there and shows a plain settings window.
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ElletorSdk
{
    public static class ElletorSdkGui
    {
        private static string loadedPath;

        public static bool Load(string path)
        {
            loadedPath = File.Exists(path) ? path : null;
            return loadedPath != null;
        }

        public static bool Init()
        {
            return loadedPath != null;
        }

        /// <summary>
        /// Shows the settings window modally, as the library does.
        /// </summary>
        public static bool ShowSettings()
        {
            if (loadedPath == null)
            {
                return false;
            }
            Window window = new Window
            {
                Title = "Elletor runtime settings",
                Content = new TextBlock { Margin = new Thickness(24), Text = "Runtime: " + Path.GetDirectoryName(loadedPath) },
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            window.ShowDialog();
            return true;
        }
    }
}
