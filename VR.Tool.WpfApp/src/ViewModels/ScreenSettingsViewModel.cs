/*
 * Exposes the screen settings for binding. Contrast, gamma, brightness correction and color
 * correction come straight from the rendering registers. Brightness is wrapped in a deferred view
 * model, and resolution goes through the resetting factory with confirmation enabled.
 * RestoreDefaultsCommand resets contrast, gamma and brightness correction to their defaults and
 * sets brightness to 100; color correction and resolution keep their current values.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ScreenSettingsViewModel : ViewModelBase
    {
        public ScreenSettingsViewModel(IResettingDeviceParameterFactory resettingDeviceParameterFactory,
            IRegisters registers,
            IDevice device)
        {
    	    Contrast = registers.Rendering.Contrast;
            Gamma = registers.Rendering.Gamma;
            BrightnessCorrection = registers.Rendering.BrightnessCorrection;
            ColorCorrection = registers.Rendering.ColorCorrection;
            Brightness = new DeferredDeviceParameterViewModel<int>(device.LcdBrightness);
            // true turns on the confirmation dialog before a resolution change is written.
            Resolution = resettingDeviceParameterFactory.Create(device.LcdResolution, true);
            RestoreDefaultsCommand = new RelayCommand((_) =>
            {
            	Contrast.ResetToDefault();
                Gamma.ResetToDefault();
                BrightnessCorrection.ResetToDefault();
                // Value is set first and Update is called after it, so the deferred wrapper
                // applies 100 as part of the command.
                Brightness.Value = 100;
                Brightness.Update();
            });
        }

        /// <summary>
        /// Leaves every property null; only the public constructor gives working registers and a
        /// working command.
        /// </summary>
        internal ScreenSettingsViewModel()
        {
            Contrast = null;
            Gamma = null;
            BrightnessCorrection = null;
            ColorCorrection = null;
            Brightness = null;
            Resolution = null;
            RestoreDefaultsCommand = null;
        }

        public DeferredDeviceParameterViewModel<int> Brightness { get; }

        public IDeviceParameterWithSupportedValues<string> Resolution { get; }

        public IDoubleRegister Gamma { get; }

        public IDoubleRegister Contrast { get; }

        public IDoubleRegister BrightnessCorrection { get; }

        public BoolRegister ColorCorrection { get; }

        public ICommand RestoreDefaultsCommand { get; }

    }
}
