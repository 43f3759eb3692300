/*
 * Grades sensor errors against the number of tests run.
 */
namespace VR.Tool.Device.Models;

public class SensorResultModel
{
    public int Tests { get; set; }

    public int Errors { get; set; }

    public bool InitError { get; set; }

    public float Percent => Tests == 0 ? 0 : (float)Errors / Tests * 100;

    /// <summary>
    /// Returns 1 on an init error. Otherwise it returns 0 when Percent is below the limit (1 at
    /// Step 1, 20 otherwise) and 2 when it is not; for example, 3 errors in 10 tests is 30%, which
    /// gives 2.
    /// </summary>
    public int Status
    {
        get
        {
            if (InitError)
                return 1;

            var level = Step == 1 ? 1 : 20;
            return Percent < level ? 0 : 2;
        }
    }

    public bool IsSuccessful => Status == 0;

    public string Text => $"{Errors}/{Tests} ({Percent:F2}%)";

    public int Step { get; set; }
}
