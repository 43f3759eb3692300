/*
 * Hand-tracking installation status plus flags that enable moving on and starting installation;
 * WasAlreadyInstalled defaults to null.
 */
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.Models;

public record UltraleapInstallationStatusResult(
    HandTrackingInstallationStatus InstallationStatus,
    bool IsEnabledToGoNext,
    bool IsEnabledToStartInstallation,
    bool? WasAlreadyInstalled = default);
