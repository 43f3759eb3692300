/*
 * Immutable event data carrying the resolution value after a change.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Services;

public class ResolutionChangedEventArgs : EventArgs
{
	public ResolutionChangedEventArgs(Resolution resolution)
	{
		Resolution = resolution;
	}

	public Resolution Resolution { get;}
}
