/*
 * Describes the host hardware by enumerating WMI instances of the video controller, processor,
 * physical memory and USB controller classes, and by reading drive free space. Each method builds
 * its own ManagementClass, walks the instances synchronously and returns a new list or total, so
 * no state is shared between calls.
 */
using Selvelix.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Services;

[SupportedOSPlatform("windows")]
public class ComputerComponentInformationService : IComputerComponentInformationService
{
    /// <summary>
    /// Returns only controllers that have a VideoProcessor value and whose Caption contains the
    /// fixed vendor substring, matched case-sensitively. When a token is given, it is checked once
    /// per instance before that instance is read.
    /// </summary>
    public IEnumerable<GraphicsCard> GetNvidiaGraphicCards(CancellationToken? cancellationToken = null)
    {
        ManagementClass win32GpuManagementObject = new ManagementClass("Win32_VideoController");
        Guard.IsNotNull(win32GpuManagementObject);
        
        var gpuPropertyValues = win32GpuManagementObject.GetInstances();

        var cardNames = new List<GraphicsCard>();
        foreach (ManagementBaseObject queryObj in gpuPropertyValues)
        {
            if (cancellationToken is not null)
            {
                cancellationToken.Value.ThrowIfCancellationRequested();
            }

            if (queryObj.Properties["VideoProcessor"].Value != null)
            {
                var caption = queryObj.Properties["Caption"].Value.ToString();
                var driverVersion = queryObj.Properties["DriverVersion"].Value.ToString();
                var architecture = queryObj.Properties["VideoArchitecture"].Value.ToString();

                if (caption != null && driverVersion != null && architecture != null)
                {
                    if (caption.Contains("NVIDIA"))
                    {
                        // VideoArchitecture arrives as a WMI number and reaches the int
                        // constructor argument through its string form.
                        cardNames.Add(new GraphicsCard(caption, driverVersion, int.Parse(architecture)));
                    }
                }
            }
        }
        return cardNames;
    }

    /// <summary>
    /// Yields one name per processor instance and skips instances with a null Name, so a two-socket
    /// machine can return two identical strings.
    /// </summary>
    public IEnumerable<string> GetCpuInfo()
    {
        ManagementClass managClass = new ManagementClass("Win32_Processor");
        ManagementObjectCollection managCollec = managClass.GetInstances();
        var cpuNames = new List<string>();
        foreach (ManagementBaseObject managObj in managCollec)
        {
            var name = managObj.Properties["Name"].Value;
            if (name is not null)
            {
                cpuNames.Add(name.ToString());
            }
        }
        return cpuNames;
    }

    /// <summary>
    /// Sums Capacity over all memory modules and counts only values boxed as ulong; for example,
    /// two modules of 8589934592 bytes give 17179869184.
    /// </summary>
    public long GetRamCapacityInBytes()
    {
        ManagementClass managClass = new ManagementClass("Win32_PhysicalMemory");
        var queryObj = managClass.GetInstances();
        var capacity = 0L;
        foreach (ManagementObject queryObjCurrent in queryObj)
        {
            var capacityObject = queryObjCurrent.Properties["Capacity"].Value;
            if(capacityObject is not null && capacityObject is ulong ram)
            {
                capacity += (long)ram;
            }
        }
        return capacity;
    }

    public long GetFreeDiskSpaceInBytes()
    {
        // Only a drive named exactly "C:\" counts, and if no drive has that name, the sum over an
        // empty sequence is 0.
        return DriveInfo.GetDrives().Where(d => d.Name == "C:\\").Sum(d => d.AvailableFreeSpace);
    }

    public IEnumerable<UsbController> GetUsbControllers()
    {
        ManagementClass managClass = new ManagementClass("Win32_USBController");
        ManagementObjectCollection usbControllers = managClass.GetInstances();
        var result = new List<UsbController>();

        // For the name "USB 3.0 eXtensible Host Controller", group 1 is "USB 3.0" and group 2 is
        // "3.0", which parses as Version 3.0.
        Regex pattern = new Regex(@"(USB (\d(.\d+)?))");

        foreach (ManagementBaseObject queryObj in usbControllers)
        {
            var nameObject = queryObj.Properties["Name"].Value;

            if (nameObject != null)
            {
                Match match = pattern.Match(nameObject.ToString());

                if (match.Success && Version.TryParse(match.Groups[2].Value, out var version))
                {
                    // Version needs a dot part; a bare "USB 3" match is skipped.
                    result.Add(new UsbController(nameObject.ToString(), match.Groups[1].Value, version));
                }
            }
        }

        // Throws UsbControllerNotFoundException when no controller name yields a version, so
        // callers never receive an empty list.
        if (!result.Any())
        {
            throw new UsbControllerNotFoundException("No Regex matching USB Controllers found.");
        }

        return result;
    }
}
