/*
 * Copies a SelmeVik.CameraProfile into the device-layer model: width, height and Fps are copied as
 * they are, and the flags are cast by numeric value.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Extensions
{
    public static class MappingExtensions
    {
        public static CameraProfile ToModel(this SelmeVik.CameraProfile source)
        {
            return new()
            {
                Flags = (Tool.Device.Enums.CameraFlags)source.Flags,
                Fps = source.Fps,
                Height = source.Height,
                Width = source.Width
            };
        }
    }
}
