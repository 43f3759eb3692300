/*
 * Mutable holder for details of a running process: executable, working directory, process id,
 * product, version, company and command-line arguments, all null by default.
 */
namespace VR.Tool.Core.Models;

public class RunningApplicationInfo 
{
    public string? Executable { get; set; } = null;
    public string? WorkingDirectory { get; set; } = null;
    public long?   Pid { get; set; } = null;

    public string? ProductName { get; set; } = null;
    public string? ProductVersion { get; set; } = null;
    public string? CompanyName { get; set; } = null;
    public string[]? CmdArgs { get; set; } = null;
}
