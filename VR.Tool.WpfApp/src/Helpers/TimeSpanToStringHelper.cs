/*
 * Formats a duration as localized text such as "26 hours 1 minute 30 seconds", choosing singular
 * or plural for each unit. The unit words are translated once, when the class is first used, so
 * they follow the language active at that moment.
 */
using System.Text;
using System.Windows;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.WpfApp.Localization;

namespace VR.Tool.WpfApp.Helpers;

public static class TimeSpanToStringHelper
{
    private static readonly string _neverValueText = TranslationManager.Instance.Translate("PowerSettings_Never");
    private static readonly string _minuteText = TranslationManager.Instance.Translate("PowerSettings_Minute");
    private static readonly string _minutesText = TranslationManager.Instance.Translate("PowerSettings_Minutes");
    private static readonly string _hourText = TranslationManager.Instance.Translate("PowerSettings_Hour");
    private static readonly string _hoursText = TranslationManager.Instance.Translate("PowerSettings_Hours");
    private static readonly string _secondText = TranslationManager.Instance.Translate("PowerSettings_Second");
    private static readonly string _secondsText = TranslationManager.Instance.Translate("PowerSettings_Seconds");

    public static string GetTimeTextFormat(TimeSpan time)
    {
        // MaxValue gets the never text instead of a count.
        if (time == TimeSpan.MaxValue)
        {
            return _neverValueText;
        }
        
        var resultString = new StringBuilder();

        // Days fold into hours, so 1 day 2 hours gives 26. Milliseconds are dropped, and a zero or
        // sub-second span gives an empty string.
        var hoursCount = ((time.Days * 24) + time.Hours);
        if (hoursCount != 0)
        {
            resultString.Append(hoursCount + " ");
            // Only exactly 1 takes the singular word. A negative span such as minus one minute
            // reads "-1" with the plural word.
            if (hoursCount == 1)
            {
                resultString.Append(_hourText);
            }
            else
            {
                resultString.Append(_hoursText);
            }
        }

        if (time.Minutes != 0)
        {
            if (hoursCount != 0)
            {
                resultString.Append(' ');
            }

            resultString.Append(time.Minutes + " ");

            if (time.Minutes == 1)
            {
                resultString.Append(_minuteText);
            }
            else
            {
                resultString.Append(_minutesText);
            }
        }

        if (time.Seconds != 0)
        {
            // A space separates the seconds from whichever earlier unit was written.
            if (hoursCount != 0 || time.Minutes != 0)
            {
                resultString.Append(" ");
            }

            resultString.Append(time.Seconds + " ");

            if (time.Seconds == 1)
            {
                resultString.Append(_secondText);
            }
            else
            {
                resultString.Append(_secondsText);
            }
        }

        return resultString.ToString();
    }
}
