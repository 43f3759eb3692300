/*
 * Declares callback delegates for runtime data, grouped by name into eyes, global, graphics and
 * hands. Every one takes a long timestamp first, followed by the value. Bools carry on/off or
 * support states, doubles carry measurements, longs carry resolutions, and strings or string lists
 * carry paths and statuses. Each bool is marshalled as one byte through UnmanagedType.U1.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elletor.Rr;
using Elletor.Rr.Client;
using SelmeVik.DevCom;
using SelmeVik.Runtime;

namespace SelmeVik.Runtime
{
    public delegate void EyesHeatmapCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool enabled);


    public delegate void EyesHeatmapOverlayCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool enabled);


    /// <summary>
    /// Both eyes arrive in one call as separate doubles, left before right.
    /// </summary>
    public delegate void EyesIpdMeasurementCb(long timestamp, double left, double right);


    public delegate void EyesTrackingCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool enabled);


    /// <summary>
    /// The offsets come as doubles, while state comes as a long beside them.
    /// </summary>
    public delegate void EyesVerticalAlignmentCb(long timestamp, double offsetX, double offsetY, long state);


    public delegate void GlobalOpenVrModeCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool active);


    /// <summary>
    /// Capture callbacks such as this one and GraphicsVrViewCaptureScreenshotCb pass a string path
    /// instead of a flag.
    /// </summary>
    public delegate void GraphicsDebugCaptureFrameCb(long timestamp, string path);


    public delegate void GraphicsDebugDisableTimewarpCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool disabled);


    public delegate void GraphicsDebugDisableWarpingCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool disabled);


    public delegate void GraphicsDebugRecordVideoCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool active);


    public delegate void GraphicsDebugShowOverlayCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool enabled);


    /// <summary>
    /// All four resolution callbacks pass height before width. For example, a 2160 by 3840 image
    /// arrives as (timestamp, 2160, 3840), so keep that order when handing the values on.
    /// </summary>
    public delegate void GraphicsFoveatedRenderingRecommendedResolutionCb(long timestamp, long height, long width);


    public delegate void GraphicsFoveatedRenderingRenderedResolutionCb(long timestamp, long height, long width);


    public delegate void GraphicsFoveatedRenderingSupportedCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool supported);


    public delegate void GraphicsImageColorCorrectionSupportedCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool supported);


    public delegate void GraphicsRenderingClientFpsCb(long timestamp, double fps);


    public delegate void GraphicsRenderingRecommendedResolutionCb(long timestamp, long height, long width);


    public delegate void GraphicsRenderingRenderedResolutionCb(long timestamp, long height, long width);


    /// <summary>
    /// The factor is a double, unlike the long resolutions, so it can hold fractional scales such
    /// as 1.5.
    /// </summary>
    public delegate void GraphicsUpscalingFactorCb(long timestamp, double factor);


    public delegate void GraphicsUpscalingSupportedCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool supported);


    public delegate void GraphicsVirtualDesktopSupportedCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool supported);


    public delegate void GraphicsVirtualDesktopVisibleCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool visible);


    public delegate void GraphicsVrViewCaptureScreenshotCb(long timestamp, string filepath);


    public delegate void GraphicsVrViewRecordVideoCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool active);


    public delegate void GraphicsVrViewShowCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool visible);


    public delegate void GraphicsVrViewWarpingSupportedCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool supported);


    /// <summary>
    /// The device names arrive as a List&lt;string&gt;, the only collection parameter among these
    /// delegates.
    /// </summary>
    public delegate void HandsLeapDevicesCb(long timestamp, List<string> devices);


    public delegate void HandsShowOverlayCb(long timestamp, [MarshalAs(UnmanagedType.U1)] bool enabled);


    public delegate void HandsTrackingStatusCb(long timestamp, string status);
}
