/*
 * Actions a hardware button can be set to, with fixed numeric values.
 */
namespace VR.Tool.Core.Dorranix.Enums;

public enum ButtonActionType
{
  Disabled = 0,
  MeasureIPD = 1,
  MixedReality = 2,
  VirtualDesktop = 3,
  AudioVolumeUp = 4,
  AudioVolumeDown = 5,
  Microphone = 6,
  KeyboardShortcut = 7,
  ExecuteFile = 8
}
