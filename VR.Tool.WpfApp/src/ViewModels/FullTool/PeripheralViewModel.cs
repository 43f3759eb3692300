/*
 * Polls the device about once a second on a background task for the screensaver state and USB
 * peripherals, and mirrors them into bindable properties. The start and stop commands share one
 * cancellation source and one stored task: start replaces both, and stop cancels the source and
 * awaits the task. USB results are merged into Peripherals through the context's Invoke, updating
 * matched entries in place. The update command sends the IsEnabled flags back to the device in
 * collection order.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class PeripheralViewModel : ViewModelBase
{
    private readonly ILogger<PeripheralViewModel> _logger;
    private readonly IDevice _device;
    private readonly IContext _context;
    /// <summary>
    /// Values 0 to 3 map to the four Is* flags below; any other value leaves all four false.
    /// </summary>
    private int _screensaverState;
    private bool _isRefreshing = false;
    private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    private Task _pollingTask = Task.CompletedTask;

    /// <summary>
    /// Only Peripherals is created here; the commands and dependencies stay null.
    /// </summary>
    public PeripheralViewModel()
    {
        Peripherals = new ObservableCollection<UsbPeripheral>();
    }

    public PeripheralViewModel(ILogger<PeripheralViewModel> logger, IDevice device, IContext context)
    {
        _logger = logger;
        _device = device;
        _context = context;
        StartRefreshing = new RelayCommand(_ => StartPolling());
        StopRefreshing = new RelayCommand(async _ => await StopPollingAsync());
        UpdatePeripheralStateCommand = new RelayCommand(c => UpdatePeripheralsState());
        Peripherals = new ObservableCollection<UsbPeripheral>();
    }

    public bool IsActive => ScreensaverState is 0;
    public bool IsScreenOff => ScreensaverState is 1;
    public bool IsInSleep => ScreensaverState is 2;
    public bool IsInHibernate => ScreensaverState is 3;

    public int ScreensaverState
    {
        get => _screensaverState;
        // The extra names raise change events for the flags too, so a change from 1 to 2 updates
        // both IsScreenOff and IsInSleep.
        set => SetProperty(ref _screensaverState, value, nameof(ScreensaverState),
            notificationPropertyNames: [nameof(IsActive), nameof(IsScreenOff), nameof(IsInSleep), nameof(IsInHibernate)]);
    }

    public ICommand StartRefreshing { get; }
    public ICommand StopRefreshing { get; }
    public ICommand UpdatePeripheralStateCommand { get; }
    public ObservableCollection<UsbPeripheral> Peripherals { get; }

    private void StartPolling()
    {
        // A second start while a loop is running and not stopped is ignored, so only one loop
        // writes to Peripherals; a start after a stop always begins a new loop.
        if (!_pollingTask.IsCompleted && !_cancellationTokenSource.IsCancellationRequested)
            return;

        // create a new CancellationTokenSource for a new polling cycle
        _cancellationTokenSource = new CancellationTokenSource();

        // start the background task
        _pollingTask = Task.Run(RefreshDataAsync);
    }

    private async Task StopPollingAsync()
    {
        // request cancellation
        _cancellationTokenSource.Cancel();

        // Stop completes only after the loop has exited. A cancel during the delay ends the task
        // with OperationCanceledException, which is caught here.
        try
        {
            // wait for the polling task to finish (it should exit due to cancellation)
            await _pollingTask;
        }
        catch (OperationCanceledException) // expected when cancellation is requested.
        {
            _logger.LogDebug("Polling task was cancelled.");
        }
    }

    private async Task RefreshDataAsync()
    {
        Guard.IsNotNullInContext(_cancellationTokenSource, nameof(_cancellationTokenSource));
        // The token is read once, so each loop stays tied to the source that was current when it
        // started.
        var cancellationToken = _cancellationTokenSource.Token;
        while (!cancellationToken.IsCancellationRequested)
        {
            await RefreshScreensaverDataAsync();
            await RefreshUsbDeviceDataAsync();
            // Cancellation interrupts only the wait; a refresh already under way runs to its end
            // before the loop checks the token.
            await Task.Delay(1000, cancellationToken); 
        }
    }

    private async Task RefreshScreensaverDataAsync()
    {
        var result = await _device.GetScreensaverResponseAsync();

        // When no state is reported, the previous value is kept.
        if (result.CurrentState.HasValue == false)
        {
            return;
        }

        ScreensaverState = result.CurrentState.Value;
    }

    private async Task RefreshUsbDeviceDataAsync()
    {
        var peripherals = await _device.GetUsbPeripheralsAsync();

        // The loop runs on a thread-pool thread, so changes to the bound collection are routed
        // through the context.
        _context.Invoke(() =>
        {
            foreach (var peripheral in peripherals)
            {
                // The reported Name is matched against Type. Entries that are no longer reported
                // are never removed.
                var existingPeripheral = Peripherals.FirstOrDefault(p => p.Type == peripheral.Name);

                if (existingPeripheral == null)
                {
                    Peripherals.Add(peripheral.ToUsbPeripheral());
                }
                else
                {
                    existingPeripheral.IsEnabled = peripheral.WantedState;
                    existingPeripheral.PowerSave = peripheral.PowerSave;
                    existingPeripheral.State = peripheral.ActualState;
                }
            }
        });
    }

    private void UpdatePeripheralsState()
    {
        // The flags follow the order of Peripherals, which is the order in which entries were
        // first added.
        var peripheralStates = Peripherals.Select(p => p.IsEnabled).ToArray();
        _device.UpdateUsbPeripheralsAsync(peripheralStates);
    }
}
