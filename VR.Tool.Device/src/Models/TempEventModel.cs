/*
 * Typed event whose millisecond timestamp formats as a TimeSpan; for example, 90000 gives
 * 00:01:30.
 */
namespace VR.Tool.Device.Models;

public class TempEventModel
{
    public long Timestamp { get; set; }
    
    public string Type { get; set; }
    
    public int Value { get; set; }
    
    public string StringValue => Value.ToString();

    public string FormattedTime => TimeSpan.FromMilliseconds(Timestamp).ToString();
}
