/*
 * Immutable event data reporting whether something is running.
 */
using System;

namespace VR.Tool.Core.Services;

public class RunningStatusEventArgs : EventArgs
{
	public RunningStatusEventArgs(bool isRunning)
	{
		IsRunning = isRunning;
	}

	public bool IsRunning { get; }
}
