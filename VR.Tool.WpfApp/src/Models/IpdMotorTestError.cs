/*
 * Immutable record of one motor test error: its time, test mode, code and message.
 */
using System;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Models;

public record IpdMotorTestError(DateTime Time, MotorTestMode MotorTestMode, int Code, string Message);
