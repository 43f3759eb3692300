/*
 * A device parameter with supported values that can also be set asynchronously.
 */
using VR.Tool.Core.Interfaces;

namespace VR.Tool.WpfApp.ViewModels
{
	public interface IResettingDeviceParameterWithSupportedValueViewModel<T> : IDeviceParameterWithSupportedValues<T>
	{
		Task SetValueAsync(T value);
	}
}
