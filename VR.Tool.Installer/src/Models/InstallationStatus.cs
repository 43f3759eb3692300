/*
 * Pairs an ElletorInstallationStatus outcome with StatusBase's optional version; callers compare
 * Status against specific enum values.
 */
using VR.Tool.Installer.Enums;

namespace VR.Tool.Installer.Models
{
	public class InstallationStatus : StatusBase
	{
		public InstallationStatus(ElletorInstallationStatus status, string version = null)
            : base(version)
		{
			Status = status;
		}

        public ElletorInstallationStatus Status { get; }
	}
}
