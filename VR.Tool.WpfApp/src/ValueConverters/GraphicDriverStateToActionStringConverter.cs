/*
 * Turns a graphics driver state into localized advice on what to do, or an empty string when
 * nothing is needed. Null and DependencyProperty.UnsetValue both map to empty text, so the target
 * stays blank while its source is unresolved. Any other value that is not a state throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Enums;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(GraphicDriverState), typeof(string))]
public class GraphicDriverStateToActionStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		if (value is null)
		{
			return string.Empty;
		}

		// UnsetValue can reach the converter when the source path cannot be resolved yet, and it
		// gets the same empty result as null.
		if (value == DependencyProperty.UnsetValue)
		{
			return string.Empty;
		}

		// OK gives empty text so no advice appears, while NotVerified advises a downgrade rather
		// than an upgrade.
		if (value is GraphicDriverState state)
		{
			// NotSupported shares the upgrade advice with NotRecommended. A new state must
			// be added here, or the default arm throws.
			return state switch
			{
				GraphicDriverState.OK                   => string.Empty,
				GraphicDriverState.NotRecommended => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_UpgradeRecommended")}",
				GraphicDriverState.NotVerified => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_DowngradeRecommended")}",
				GraphicDriverState.NotSupported => $"{TranslationManager.Instance.Translate("WizardHardwareCheck_UpgradeRecommended")}",
				_                                       => throw new InvalidOperationException("Unknown value of type GraphicDriverState.")
			};
		}

		throw new ArgumentException($"Expected argument of type {nameof(GraphicDriverState)}" +
		                            $"  or value {nameof(DependencyProperty.UnsetValue)} or null, but recieved {value} of type {value.GetType()}");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
