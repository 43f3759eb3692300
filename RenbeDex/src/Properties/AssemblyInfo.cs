using System.Reflection;

[assembly: AssemblyVersion(RenbeDex.Version.Major + "." + RenbeDex.Version.Minor + "." + RenbeDex.Version.Bugfix + "." + RenbeDex.Version.BuildNumber)]
[assembly: AssemblyFileVersion(RenbeDex.Version.Major + "." + RenbeDex.Version.Minor + "." + RenbeDex.Version.Bugfix + "." + RenbeDex.Version.BuildNumber)]
