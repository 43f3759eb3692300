/*
 * Adds an installed flag to the optional version kept by StatusBase.
 */
namespace VR.Tool.Installer.Models
{
	public class InstalledStatus : StatusBase
	{
		public InstalledStatus(bool isInstalled, string version = null)
			: base(version)
		{
			IsInstalled = isInstalled;
		}

		public bool IsInstalled { get; }
	}
}
