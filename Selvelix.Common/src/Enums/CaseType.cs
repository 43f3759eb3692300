/*
 * Lists five naming case styles, such as camel, kebab and snake case.
 */
namespace Selvelix.Common.Enums;
public enum CaseType
{
    CamelCase,
    KebabCase,
    MacroCase,
    PascalCase,
    SnakeCase
}
