/*
 * Exposes the device's LCD brightness and TE PWM flags for binding, re-reads them on request, and
 * opens a modal PWM adjustment dialog. The dialog view is held in a field only while it is shown.
 * This lets the device close event, subscribed in the constructor, close the dialog through the
 * context's dispatch.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Views.FullTool;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa;

public class QaDisplaySettingsViewModel :  ViewModelBase
{
    private readonly IDevice _device;
    private readonly IContext _context;
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Set only while the PWM dialog is open; Device_OpenedStateChanged closes it through this
    /// field, and null means there is nothing to close.
    /// </summary>
    private LcdBacklightPwmSettingsView _lcdBacklightPwmSettingsView;

    public QaDisplaySettingsViewModel(IDevice device, IContext context, IServiceProvider serviceProvider)
    {
        _device = device;
        _context = context;
        _serviceProvider = serviceProvider;

        // Device parameters
        LcdBrightness = new DeferredDeviceParameterViewModel<int>(device.LcdBrightness);
        IsTePwmSupported = _device.IsTePwmSupported;
        IsTePwmAllowed = _device.IsTePwmAllowed;
        
        // The PWM command can run only while IsTePwmSupported.Value is true at the time its
        // can-execute is checked.
        AdjustPwmCommand = new RelayCommand(async x => await OnAdjustPwmAsync(), ()=>IsTePwmSupported.Value);
        RefreshDisplaySettingsCommand = new RelayCommand(_ => OnRefreshDisplaySettings());
        
        _device.OpenedStateChanged += Device_OpenedStateChanged;
    }

    /// <summary>
    /// Leaves every dependency and bound member null, so an instance built this way cannot run
    /// either command or a refresh.
    /// </summary>
    public QaDisplaySettingsViewModel()
    {
        _device = null;
        _context = null;
        _serviceProvider = null;
        AdjustPwmCommand = null;
        RefreshDisplaySettingsCommand = null;
        LcdBrightness = null;
        IsTePwmSupported = null;
        IsTePwmAllowed = null;
    }

    public ICommand AdjustPwmCommand { get; init; }
    
    public ICommand RefreshDisplaySettingsCommand { get; init; }
    
    public DeferredDeviceParameterViewModel<int> LcdBrightness { get; init; }
    
    public IDeviceValue<bool> IsTePwmSupported { get; init; }
    
    public IDeviceParameter<bool> IsTePwmAllowed { get; init; }

    private void OnRefreshDisplaySettings()
    {
        IsTePwmAllowed.UpdateValue();
        IsTePwmSupported.UpdateValue();
        LcdBrightness.Update();
    }
    
    private async Task OnAdjustPwmAsync()
    {
        // We need to populate it before creating because the event is first run at the creation of the view.
        var viewModel = _serviceProvider.GetRequiredService<LcdBacklightPwmSettingsViewModel>();
        await viewModel.PopulateChartsAsync();

        _lcdBacklightPwmSettingsView = new LcdBacklightPwmSettingsView()
        {
            Owner = _serviceProvider.GetRequiredService<MainWindow>(),
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            DataContext = viewModel
        };

        // ShowDialog blocks until the dialog closes, either by the user or by a disconnect.
        // Clearing the field afterwards stops a later disconnect from closing a window that is
        // already gone.
        _lcdBacklightPwmSettingsView.ShowDialog();
        _lcdBacklightPwmSettingsView = null;
    }

    private void Device_OpenedStateChanged(object sender, DeviceStateEventArgs e)
    {
        // In case the user disconnects, we want to close the dialog
        if (_device.IsOpened == false)
        {
            _context.BeginInvoke(() =>
            {
                _lcdBacklightPwmSettingsView?.Close();
            });
        }
    }
}
