/*
 * Creates RuntimeRunningCommand instances, giving each one the ISystemService that was injected
 * into this factory.
 */
using System;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Commands;
using VR.Tool.WpfApp.Providers;

namespace VR.Tool.WpfApp.Factories;

public class CommandFactory : ICommandFactory
{
    private readonly ISystemService _systemService;

    public CommandFactory(ISystemService systemService)
    {
        _systemService = systemService;
    }

    public RuntimeRunningCommand CreateRuntimeRunningCommand(Action<object?> action, Func<bool>? func = null)
    {
        // The optional func is passed through unchanged and may be null.
        return new RuntimeRunningCommand(_systemService, action, func);
    }
}
