/*
 * Runs the runtime installer's status query against a script at RenbeDexPath that always exits
 * with 3, while a "RenbeDex" pipe server sends "RESULT:6,VER-RUNTIME:1.2". The expected status is
 * NeedsUpdate with version 1.2.
 */
using System.IO.Pipes;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Extensions.DependencyInjection;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Installers;
using VR.Tool.Installer.Interfaces;
using Xunit;

namespace VR.Tool.Installer.Tests;

public class InstallerTests
{
    [Theory]
    [InlineData("")]
    [InlineData("seq 200000\n")] // more output than the pipe buffer holds
    public async Task QueryStatus_TakesResultAndVersionFromThePipe_NotTheExitCode(string output)
    {
        // Installer.exe stands in as a script that only exits with InstallFailure (3); this test is
        // the RenbeDex pipe server that sends the result.
        Directory.CreateDirectory(Path.GetDirectoryName(BaseInstaller.RenbeDexPath)!);
        // The script prints the given output before exiting, so the large case shows that the
        // query is not stalled by unread process output.
        File.WriteAllText(BaseInstaller.RenbeDexPath, "#!/bin/sh\n" + output + "exit 3\n");
        // Without the execute bit, the script could not be started as a process.
        File.SetUnixFileMode(BaseInstaller.RenbeDexPath, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        using var server = new NamedPipeServerStream("RenbeDex", PipeDirection.Out);
        var serving = Task.Run(async () =>
        {
            await server.WaitForConnectionAsync();
            await new StreamWriter(server) { AutoFlush = true }.WriteLineAsync("RESULT:6,VER-RUNTIME:1.2");
        });
        var installer = new ServiceCollection().AddLogging().RegisterNamePipesClient().AddInstallerServices()
            .BuildServiceProvider().GetRequiredService<IRuntimeInstaller>();

        // The 30-second bound turns a stalled query into a failure instead of a hang.
        var status = await installer.QueryStatusAsync().WaitAsync(TimeSpan.FromSeconds(30));
        await serving;

        Assert.Equal((ElletorInstallationStatus.NeedsUpdate, "1.2"), (status.Status, status.Version));
    }
}
