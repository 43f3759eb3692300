/*
 * Defines one constant, ApplicationPrefix, whose value is VRTOOL_.
 */
namespace VR.Tool.WpfApp.Constants;

public static class ApiVersions
{
	public const string ApplicationPrefix = "VRTOOL_";
}
