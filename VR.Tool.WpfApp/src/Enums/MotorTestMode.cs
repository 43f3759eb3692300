/*
 * Flags that choose which motor to test: Left is 1, Right is 2, and Both is 3, which sets both
 * bits.
 */
using System;

namespace VR.Tool.WpfApp.Enums;

[Flags]
public enum MotorTestMode
{
	Left = 0b_01,
	Right = 0b_10,
	Both = Left | Right,
}
