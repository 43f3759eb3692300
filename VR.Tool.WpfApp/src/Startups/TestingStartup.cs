/*
 * A Startup subclass that passes its configuration and host environment to the base unchanged.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace VR.Tool.WpfApp.Startups;

public class TestingStartup : Startup
{
    public TestingStartup(IConfiguration configuration, IHostEnvironment hostEnvironment) : base(configuration, hostEnvironment)
    {
    }
}
