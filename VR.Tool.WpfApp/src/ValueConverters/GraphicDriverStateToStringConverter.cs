/*
 * Turns a graphics driver state into a short localized label, one translation key per state, for
 * one-way bindings.
 */
using System;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Enums;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(GraphicDriverState), typeof(string))]
public class GraphicDriverStateToStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Null returns null, which leaves the target's text empty instead of throwing.
		if (value is null)
		{
			return null;
		}

		if (value is GraphicDriverState state)
		{
			// OK uses the shared WizardCommon_Good key, and the other three states use their own
			// hardware-check keys. An unlisted value throws InvalidOperationException, so each new
			// state needs an arm here.
			return state switch
			{
				GraphicDriverState.OK                   => TranslationManager.Instance.Translate("WizardCommon_Good"),
				GraphicDriverState.NotSupported         => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_NotSupported")}",
				GraphicDriverState.NotRecommended => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_NotRecommended")}",
				GraphicDriverState.NotVerified => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_NotVerified")}",
				_                                       => throw new InvalidOperationException($"Unknown {nameof(GraphicDriverState)} value: {state}.")
			};
		}

		// Inputs that are not a state throw ArgumentException, which is kept apart from the
		// InvalidOperationException thrown for an unlisted state.
		throw new ArgumentException($"Expected {nameof(GraphicCardType)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
