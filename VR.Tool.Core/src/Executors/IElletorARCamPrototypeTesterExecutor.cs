/*
 * Settings for a camera prototype tester run, held in properties and run with Start and Stop;
 * master and slave device numbers may be null.
 */
namespace VR.Tool.Core.Executors;

public interface IElletorARCamPrototypeTesterExecutor
{
    public bool OpenStreams { get; set; }
    public int? MasterDevice { get; set; }
    public int? SlaveDevice { get; set; }
    public string TimingMode { get; set; }
    public bool HideConsole { get; set; }
    public void Start();
    public void Stop();
}
