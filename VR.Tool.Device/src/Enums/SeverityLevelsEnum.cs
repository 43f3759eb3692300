/*
 * Severity names ordered from TRACE to ERROR; GetLevelId returns a name's index by exact,
 * case-sensitive match, and any unknown name maps to 4, ERROR.
 */
namespace VR.Tool.Device.Enums
{
    public class SeverityLevelsEnum
    {
        public static readonly string[] Levels = new[] { "TRACE", "DEBUG", "INFO", "WARNING", "ERROR" };

        public static int GetLevelId(string level)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i] == level)
                {
                    return i;
                }
            }
            return 4;
        }
    }
}
