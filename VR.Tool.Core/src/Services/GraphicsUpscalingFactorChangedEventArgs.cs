/*
 * Immutable event data carrying the new upscaling factor, which may be null.
 */
using System;

namespace VR.Tool.Core.Services;

public class GraphicsUpscalingFactorChangedEventArgs : EventArgs
{
	public GraphicsUpscalingFactorChangedEventArgs(double? factor)
	{
		Factor = factor;
	}

	public double? Factor { get; }
}
