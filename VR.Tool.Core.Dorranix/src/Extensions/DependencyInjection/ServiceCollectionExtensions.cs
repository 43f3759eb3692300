namespace VR.Tool.Extensions.DependencyInjection;

using Microsoft.Extensions.DependencyInjection;
using VR.Tool.Core.Dorranix.Models.Registers;
using VR.Tool.Core.Models.Registers;

public static class ServiceCollectionExtensions
{
  /// <summary>
  /// Registers one shared HwButton, so the RegistersDorranix singleton and any direct consumer of
  /// IHwButton see the same register arrays.
  /// </summary>
  public static IServiceCollection AddDorranixCoreServices(this IServiceCollection services)
  {
    services.AddSingleton<IRegistersDorranix, RegistersDorranix>();
    services.AddSingleton<IRegisters>(sp => sp.GetRequiredService<IRegistersDorranix>());
    services.AddSingleton<IHwButton, HwButton>();
    return services;
  }
}
