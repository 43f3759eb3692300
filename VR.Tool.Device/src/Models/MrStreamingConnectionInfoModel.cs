/*
 * Outcome of a streaming connection test, with a descriptive info string.
 */
namespace VR.Tool.Device.Models;

public record MrStreamingConnectionInfoModel(bool TestSuccessful, string InfoString);
