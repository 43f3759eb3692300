/*
 * Checks the runtime, either with no argument or for a given running application's info.
 */
using VR.Tool.Core.Models;

namespace VR.Tool.WpfApp.Services;

public interface ICheckRuntimeService
{
	void CheckRuntime();
	void CheckRuntime(RunningApplicationInfo runningApplicationInfo);
}
