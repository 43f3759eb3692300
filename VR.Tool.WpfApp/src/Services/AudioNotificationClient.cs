/*
 * Wraps an NAudio device enumerator and turns Windows endpoint notifications into four plain
 * events for default-device and device-state changes. The constructor registers this object as the
 * callback, and Dispose unregisters it and then disposes the enumerator; both steps run through
 * the injected IContext's Invoke. Added, removed and property notifications are accepted but
 * ignored.
 */
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using Selvelix.WPF.Utils;

namespace VR.Tool.WpfApp.Services;

public class AudioNotificationClient : IAudioNotificationClient, IMMNotificationClient, IDisposable
{
    public event EventHandler? DefaultInputDeviceChanged;

    public event EventHandler? DefaultOutputDeviceChanged;

    public event EventHandler? InputDeviceStateChanged;

    public event EventHandler? OutputDeviceStateChanged;

    private readonly IContext _context;
    private readonly MMDeviceEnumerator _deviceEnumerator;

    public AudioNotificationClient(IContext context)
    {
        _context = context;
        _deviceEnumerator = new MMDeviceEnumerator();

        _context.Invoke(() =>
        {
            _deviceEnumerator.RegisterEndpointNotificationCallback(this);
        });
    }

    public void OnDeviceAdded(string deviceId)
    {
    }

    public void OnDeviceRemoved(string deviceId)
    {
    }

    /// <summary>
    /// The changed device's flow isn't checked, so any state change raises both the input and
    /// output events.
    /// </summary>
    public void OnDeviceStateChanged(string deviceId, DeviceState newState)
    {
        InputDeviceStateChanged?.Invoke(this, EventArgs.Empty);
        OutputDeviceStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// deviceRole is ignored, so a change reported for any role raises the event; flows other than
    /// Capture and Render raise nothing.
    /// </summary>
    public void OnDefaultDeviceChanged(DataFlow dataFlow, Role deviceRole, string defaultDeviceId)
    {
        if (dataFlow == DataFlow.Capture)
        {
            DefaultInputDeviceChanged?.Invoke(this, EventArgs.Empty);
        }
        else if (dataFlow == DataFlow.Render)
        {
            DefaultOutputDeviceChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public void OnPropertyValueChanged(string deviceId, PropertyKey propertyKey)
    {
    }

    public void Dispose()
    {
        _context.Invoke(() =>
        {
            // Unregisters first, so the callback is detached while the enumerator is still alive.
            _deviceEnumerator.UnregisterEndpointNotificationCallback(this);
            _deviceEnumerator.Dispose();
        });
    }
}
