/*
 * Reads HKEY_LOCAL_MACHINE, where the existence of two service keys signals which tracking runtime
 * generation is installed. It also reads the Windows product name and the executable path of the
 * newer runtime's service.
 */
using System.Runtime.Versioning;
using Microsoft.Win32;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Services;

[SupportedOSPlatform("windows")]
public class SystemRegistryService : ISystemRegistryService
{
	public bool IsLeap4Installed()
	{
		var leap4 = @"SYSTEM\CurrentControlSet\Services\EventLog\Application\LeapService";

		return Registry.LocalMachine.OpenSubKey(leap4) is not null;
	}

	public bool IsLeap5Installed()
	{
		var leap5 = @"SYSTEM\CurrentControlSet\Services\UltraleapTracking";
		return Registry.LocalMachine.OpenSubKey(leap5) is not null;
	}

	public string GetOSVersion()
	{
		var keyName = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
		return (string)Registry.LocalMachine.OpenSubKey(keyName)!.GetValue("ProductName");
	}

	public string GetLeap5Path()
	{
		var leap5 = @"SYSTEM\CurrentControlSet\Services\UltraleapTracking";
		// A missing key or value yields an empty string, and a path with arguments is cut at the
		// first "--"; for example, "C:\x\svc.exe --run" becomes "C:\x\svc.exe " with its trailing
		// space kept.
		var path = (string)Registry.LocalMachine.OpenSubKey(leap5)?.GetValue("ImagePath");
		if (string.IsNullOrEmpty(path))
		{
			return string.Empty;
		}
		else if (path.Contains("--"))
		{
			return path[..path.IndexOf("--")];
		}

		return path;
	}
}
