/*
 * Builds a LocalizedEnumViewModel for an enum register; TEnum must be a struct enum.
 */
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels;

public interface ILocalizedEnumViewModelFactory
{
	public LocalizedEnumViewModel<TEnum> GetLocalizedEnumViewModel<TEnum>(IEnumRegister<TEnum> register)
		where TEnum : struct, Enum;
}
