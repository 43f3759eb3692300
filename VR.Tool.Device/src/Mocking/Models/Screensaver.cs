/*
 * Simulated screensaver state with nullable state numbers and three timeouts, and an
 * allowed-values list that starts empty rather than null.
 */
namespace VR.Tool.Device.Mocking.Models
{
    public class Screensaver
    {
        public bool Enabled { get; internal set; }
        
        public int? MaxState { get; set; }
        
        public int? CurrentState { get; internal set; }

        public int? Timeout { get; internal set; }

        public int? Timeout2 { get; internal set; }

        public int? Timeout3 { get; internal set; }

        public List<int> Available { get; internal set; } = new();
    }
}
