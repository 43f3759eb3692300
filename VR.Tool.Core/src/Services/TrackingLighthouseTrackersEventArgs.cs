/*
 * Event data carrying tracker names; Trackers returns the same array that was passed to the
 * constructor.
 */
using System;

namespace VR.Tool.Core.Services;

public class TrackingLighthouseTrackersEventArgs : EventArgs
{
    private readonly string[] _trackers;

    public TrackingLighthouseTrackersEventArgs(string[] trackers)
    {
        _trackers = trackers;
    }

    public string[] Trackers => _trackers;
}
