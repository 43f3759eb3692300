/*
 * Three device states, internal to this assembly since no modifier is given.
 */
namespace VR.Tool.Device.Services;

enum DeviceState
{
    Available,
    Opened,
    Closed
}
