/*
 * Holds environment names as string constants so that comparisons share one spelling. The several
 * testing names are distinct values.
 */
namespace Selvelix.Common;
public static class EnvironmentNames
{
    public const string DevelopmentName = "Development";
    public const string TestDevelopmentName = "TestDevelopment";
    public const string TestName = "Test";
    public const string TestingName = "Testing";
    public const string StagingName = "Staging";
    public const string ProductionName = "Production";
}
