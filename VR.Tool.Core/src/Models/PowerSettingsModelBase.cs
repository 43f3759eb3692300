/*
 * Shared base for the power-settings models. It keeps the device and subscribes to its open-state
 * and power-settings events, routing them to RefreshAsync and AssignPowerSettings. Derived
 * overrides of AssignPowerSettings update their own state and then call this base version to raise
 * PowerSettingsChanged.
 */
using Selvelix.Common.Bindable;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models.DeviceCommunicationModels;

namespace VR.Tool.Core.Models;

public abstract class PowerSettingsModelBase : BindableBase, IPowerSettingsModelBase
{
    protected IDevice Device { get; init; }

    public event EventHandler<EventArgs>? PowerSettingsChanged;

    protected PowerSettingsModelBase(IDevice device)
    {
        Device = device;
        Device.OpenedStateChanged += Device_OpenedStateChangedAsync;
        Device.PowerSettingsChanged += Device_PowerSettingsChanged;
    }
    
    protected virtual void AssignPowerSettings(PowerSettings powerSettings) => PowerSettingsChanged?.Invoke(this, EventArgs.Empty);

    protected abstract void Clear();

    private void Device_OpenedStateChangedAsync(object? sender, EventArgs e) => RefreshAsync();

    private void Device_PowerSettingsChanged(object? sender, PowerSettingsEventArgs e) => AssignPowerSettings(e.PowerSettings);

    public abstract Task UpdateAsync();
    public abstract Task RefreshAsync();
}
