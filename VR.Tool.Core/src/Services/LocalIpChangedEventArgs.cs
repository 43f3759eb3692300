/*
 * Event data carrying local IP addresses as strings, holding the caller's array reference.
 */
using System;
using System.Net.NetworkInformation;

namespace VR.Tool.Core.Services;

public class LocalIpChangedEventArgs : EventArgs
{
	public LocalIpChangedEventArgs(string[] localIps)
	{
		LocalIps = localIps;
	}

	public string[] LocalIps { get; }
}
