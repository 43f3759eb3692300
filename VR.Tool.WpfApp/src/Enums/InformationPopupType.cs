/*
 * Severity of an information popup: information, warning or error.
 */
namespace VR.Tool.WpfApp.Enums;

public enum InformationPopupType
{
	Information = 0,
	Warning = 1,
	Error = 2,
}
