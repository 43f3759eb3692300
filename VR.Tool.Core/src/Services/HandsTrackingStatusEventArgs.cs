/*
 * Immutable event data carrying a hand-tracking status string, possibly null.
 */
using System;

namespace VR.Tool.Core.Services;

public class HandsTrackingStatusEventArgs : EventArgs
{
	public HandsTrackingStatusEventArgs(string? status)
	{
		Status = status;
	}

	public string? Status { get; }
}
