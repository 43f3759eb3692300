/*
 * Builds a LocalizedEnumViewModel for an enum register. Each value the register lists is mapped to
 * a translation whose key is the enum type's name, an underscore and the value's text, and that
 * map is handed to the view model with the register.
 */
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels;

public class LocalizedEnumViewModelFactory : ILocalizedEnumViewModelFactory
{
    private readonly ITranslationProvider _translationProvider;

    public LocalizedEnumViewModelFactory(ITranslationProvider translationProvider)
    {
        _translationProvider = translationProvider;
    }

    public LocalizedEnumViewModel<TEnum> GetLocalizedEnumViewModel<TEnum>(IEnumRegister<TEnum> register) where TEnum : struct, Enum
    {
        var values = register.Values;
        var dictionary = new Dictionary<TEnum, string>();
        
        foreach (var value in values)
        {
            // Dictionary.Add throws if the register lists the same value twice.
            dictionary.Add(value, _translationProvider.GetTranslation($"{value.GetType().Name}_{value}"));
        }

        return new LocalizedEnumViewModel<TEnum>(register, dictionary);
    }
}
