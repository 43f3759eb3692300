/*
 * Offers a command that starts an external tool from a fixed relative path and does not wait for
 * it.
 */
using Selvelix.Common.Bindable;
using Selvelix.WPF.Utils.Commands;
using System.Diagnostics;
using System.Windows.Input;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaOv580ViewModel : BindableBase
    {
        /// <summary>
        /// The path is relative, so it resolves against the process's current working directory,
        /// which need not be the application's folder; a missing file makes Process.Start throw out
        /// of the command.
        /// </summary>
        private const string _toolPath = @".\OV580Tool\OV580Tool.exe";
        #region Constructor

        public QaOv580ViewModel()
        {
            StartOv580ToolCommand = new RelayCommand(_ => StartOv580Tool());
        }

        #endregion Constructor

        #region Public Properties

        public ICommand StartOv580ToolCommand { get; }

        #endregion Public Properties

        #region Private Methods

        private void StartOv580Tool()
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo { FileName = _toolPath };
            var process = Process.Start(processStartInfo);
        }

        #endregion Private Methods

    }
}
