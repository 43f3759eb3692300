/*
 * Wraps device parameters in view models that reset the parameter, giving each new wrapper the
 * reconnect-dialog provider, popup provider and context injected here. There are two Create
 * overloads, and the compiler picks one by the argument's static type. A parameter typed as
 * IDeviceParameterWithSupportedValues<T> gets the supported-values wrapper; one typed as
 * IDeviceParameter<T> gets the plain wrapper. The showConfirmationDialog flag defaults to true and
 * reaches the wrapper unchanged.
 */
using Selvelix.WPF.Utils;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Factories;

public class ResettingDeviceParameterFactory : IResettingDeviceParameterFactory
{
    private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly IContext _context;

    public ResettingDeviceParameterFactory(IWaitForReconnectDialogProvider waitForReconnectDialogProvider, IPopupWindowProvider popupWindowProvider, IContext context)
    {
        _waitForReconnectDialogProvider = waitForReconnectDialogProvider;
        _popupWindowProvider = popupWindowProvider;
        _context = context;
    }
    
    /// <summary>
    /// The result is typed as IDeviceParameter&lt;T&gt;, so callers can use the wrapper wherever
    /// the raw parameter was used.
    /// </summary>
    public IDeviceParameter<T> Create<T>(IDeviceParameter<T> deviceParameter, bool showConfirmationDialog = true)
    {
        return new ResettingDeviceParameterViewModel<T>(_waitForReconnectDialogProvider, _popupWindowProvider, _context, deviceParameter, showConfirmationDialog);
    }

    public IResettingDeviceParameterWithSupportedValueViewModel<T> Create<T>(IDeviceParameterWithSupportedValues<T> deviceParameter, bool showConfirmationDialog = true)
    {
        return new ResettingDeviceParameterWithSupportedValueViewModel<T>(_waitForReconnectDialogProvider, _popupWindowProvider, _context, deviceParameter, showConfirmationDialog);
    }
}
