/*
 * Holds the int array T and the jagged array F, both initially empty.
 */
namespace VR.Tool.Device.Models;

public class LogDataModel
{
    public int[] T { get; set; } = Array.Empty<int>();

    public int[][] F { get; set; } = Array.Empty<int[]>();
}
