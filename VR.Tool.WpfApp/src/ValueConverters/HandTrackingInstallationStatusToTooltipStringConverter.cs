/*
 * Picks a localized tooltip for a hand-tracking installation status, or returns null where no
 * tooltip applies. Only the three detection-problem states carry text. The ordinary install states
 * yield null, which leaves the control without a tooltip. Conversion is one way.
 */
using System;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.WpfApp.Enums;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(HandTrackingInstallationStatus), typeof(string))]
public class HandTrackingInstallationStatusToTooltipStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		if (value == null)
		{
			return null;
		}

		if (value is HandTrackingInstallationStatus status)
		{
			// NotInstalled, Installed and InProgress map to null, and the other three statuses map
			// to their own keys. A status without an arm throws InvalidOperationException, so each
			// new member must be listed here.
			return status switch
			{
				HandTrackingInstallationStatus.NotInstalled             => null,
				HandTrackingInstallationStatus.Installed                => null,
				HandTrackingInstallationStatus.InProgress               => null,
				HandTrackingInstallationStatus.LeapNotDetected => TranslationManager.Instance.Translate("WizardHandTracking_LeapNotDetectedTooltip"),
				HandTrackingInstallationStatus.Version4DetectedVersion5NotDetected => TranslationManager.Instance.Translate("WizardHandTracking_Version4DetectedVersion5NotTooltip"),
				HandTrackingInstallationStatus.Version4DetectedVersion5Detected => TranslationManager.Instance.Translate("WizardHandTracking_Version4DetectedVersion5TooTooltip"),
				_ => throw new InvalidOperationException($"Unknown HandTrackingInstallationStatus: {status}.")

			};
		}

		// Null was handled above, so only a wrong source type reaches this throw.
		throw new ArgumentException($"Expected {nameof(HandTrackingInstallationStatus)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
