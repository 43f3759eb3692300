/*
 * Groups a detector serial number with the data of its left and right panels.
 */
namespace VR.Tool.Device.Models.DisplayDetectorModels;

public class DisplayDetectorData(
    string serialNumber,
    DisplayDetectorPanelData lefPanel,
    DisplayDetectorPanelData rightPanel)
{
    public string SerialNumber { get; } = serialNumber;
    public DisplayDetectorPanelData LeftPanel { get; } = lefPanel;
    public DisplayDetectorPanelData RightPanel { get; } = rightPanel;
}
