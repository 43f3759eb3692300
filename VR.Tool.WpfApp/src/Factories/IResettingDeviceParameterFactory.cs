/*
 * Wraps device parameters in versions that reset, by default after a confirmation dialog. The
 * supported-values overload returns a view model that also offers SetValueAsync.
 */
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Factories;

public interface IResettingDeviceParameterFactory
{
	IDeviceParameter<T> Create<T>(IDeviceParameter<T> deviceParameter, bool showConfirmationDialog = true);

	IResettingDeviceParameterWithSupportedValueViewModel<T> Create<T>(IDeviceParameterWithSupportedValues<T> deviceParameter, bool showConfirmationDialog = true);
}
