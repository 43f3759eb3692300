namespace Selvelix.Common.Hosting;
/// <summary>
/// A read-only view of the hosting environment, so consumers cannot change its paths or providers.
/// </summary>
public interface IApplicationHostingEnvironment
{
    /// <summary>
    /// Gets or sets the name of the environment. The host automatically sets this property to the value
    /// of the "environment" key as specified in configuration. If the key is not specified, the value is
    /// set to EnvironmentName.Production. The value can be set to any string.
    /// </summary>
    string EnvironmentName { get; }
    /// <summary>
    /// Gets or sets an <see cref="IFileProvider" /> pointing at <see cref="WebRootPath" />.
    /// </summary>
    IFileProvider WebRootFileProvider { get; }
    /// <summary>
    /// Gets or sets an <see cref="IFileProvider" /> pointing at the content root path.
    /// </summary>
    IFileProvider ContentRootFileProvider { get; }
    /// <summary>
    /// Gets or sets the absolute path to the directory that contains the web-servable application content files.
    /// </summary>
    string? WebRootPath { get; }
}
