/*
 * Reports host hardware: Nvidia graphics cards, CPU description strings, RAM and free disk space
 * in bytes, and USB controllers; only the graphics card query accepts a cancellation token.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Interfaces;

public interface IComputerComponentInformationService
{
    IEnumerable<GraphicsCard> GetNvidiaGraphicCards(CancellationToken? cancellationToken = default);
    IEnumerable<string> GetCpuInfo();
    long GetRamCapacityInBytes();
    long GetFreeDiskSpaceInBytes();
    IEnumerable<UsbController> GetUsbControllers();
}
