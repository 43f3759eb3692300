/*
 * Settings naming the application, its API version and its API reference.
 */
namespace Selvelix.Common.Options;

public sealed class ApplicationInformationOptions
{
    public string Name { get; set; } = default!;
    public string ApiVersion { get; set; } = default!;
    public string ApiReference { get; set; } = default!;
}
