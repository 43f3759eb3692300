/*
 * Holds the category, rule id and justification strings used to suppress the rule against catching
 * general exceptions.
 */
namespace Selvelix.Common.Development.SuppressMessages;
public static class CA1031
{
    public const string Category = "Microsoft.Design";
    public const string CheckId = "CA1031:DoNotCatchGeneralExceptionTypes";
    public const string Justification = "No need to throw exception since it is logger and app can continue.";
}
