/*
 * Adds an enabled flag to the optional version kept by StatusBase.
 */
namespace VR.Tool.Installer.Models
{
	public class EnabledStatus : StatusBase
	{
		public EnabledStatus(bool isEnabled, string version = null)
            : base(version)
		{
			IsEnabled = isEnabled;
		}

        public bool IsEnabled { get; }
	}
}
