/*
 * Adds nothing to the base startup: the constructor only forwards configuration and host
 * environment, so all registrations are inherited.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace VR.Tool.WpfApp.Startups
{
    public class ProductionStartup : Startup
    {
        public ProductionStartup(IConfiguration configuration, IHostEnvironment hostEnvironment)
            : base(configuration, hostEnvironment)
        {
        }
    }
}
