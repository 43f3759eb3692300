// Stand-in for Ookii.Dialogs.Wpf's VistaFolderBrowserDialog (not served): hands on to WPF's own
// folder dialog, Microsoft.Win32.OpenFolderDialog.
using Microsoft.Win32;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; private set; }

        public bool? ShowDialog()
        {
            OpenFolderDialog dialog = new OpenFolderDialog();
            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                SelectedPath = dialog.FolderName;
            }
            return result;
        }
    }
}
