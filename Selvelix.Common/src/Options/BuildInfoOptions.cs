/*
 * Settings holding the branch name, commit hash and build number of a build.
 */
namespace Selvelix.Common.Options;

public class BuildInfoOptions
{
    public string BranchName { get; set; } = default!;
    public string CommitHash { get; set; } = default!;
    public string BuildNumber { get; set; } = default!;
}
