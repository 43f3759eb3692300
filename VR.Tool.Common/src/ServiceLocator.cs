using Selvelix.Common;

namespace VR.Tool.Common;

/// <summary>
/// Gives code that is not built by the container (for example XAML selectors) the application's
/// service provider, once the host has configured it.
/// </summary>
public sealed class ServiceLocator
{
    private IServiceProvider? _serviceProvider;

    public static ServiceLocator Instance { get; } = new();

    public IServiceProvider ServiceProvider => Guard.IsNotNullInContext(_serviceProvider);

    public void Configure(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }
}
