/*
 * Common base for status results, holding a read-only, possibly null version string.
 */
namespace VR.Tool.Installer.Models
{
    public abstract class StatusBase
	{
		public StatusBase(string version)
        {
            Version = version;
        }

		public string Version { get; }
	}
}
