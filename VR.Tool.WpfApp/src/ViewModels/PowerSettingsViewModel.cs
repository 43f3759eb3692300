/*
 * Wraps a power settings slider model and exposes a single command that runs the model's
 * asynchronous update.
 */
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using System.Windows.Input;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.WpfApp.ViewModels
{
    public class PowerSettingsViewModel : ViewModelBase
    {
        private readonly IPowerSettingsSlidersModel _powerSettingsModel;
        private ICommand _updateCommand;

        public PowerSettingsViewModel(IPowerSettingsSlidersModel powerSettingsModel)
        {
            _powerSettingsModel = powerSettingsModel;
            // The command parameter is ignored, and the can-execute delegate always returns true.
            _updateCommand = new RelayCommand(parameter => OnUpdateAsync(), () => true);
        }

        /// <summary>
        /// The internal parameterless constructor leaves both the model and the command null.
        /// </summary>
        internal PowerSettingsViewModel() { }

        public IPowerSettingsSlidersModel PowerSettingsModel => _powerSettingsModel;

        public ICommand UpdateCommand => _updateCommand;

        /// <summary>
        /// `async void` lets `Execute` return at the first await. The update finishes later, and
        /// nothing stops a second invocation while one is still running.
        /// </summary>
        private async void OnUpdateAsync()
        {
            await PowerSettingsModel.UpdateAsync();
        }
    }
}
