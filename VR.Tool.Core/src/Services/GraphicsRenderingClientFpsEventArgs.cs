/*
 * Immutable event data carrying a rendering client's frames-per-second value and its timestamp.
 */
using System;

namespace VR.Tool.Core.Services;

public class GraphicsRenderingClientFpsEventArgs : EventArgs
{
	public GraphicsRenderingClientFpsEventArgs(long timestamp, double fps)
	{
		Timestamp = timestamp;
		Fps = fps;
	}

	public long Timestamp { get; }

	public double Fps { get; }
}
