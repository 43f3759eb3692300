/*
 * Holds a shared integer constant named InitialValue, whose value is one.
 */
namespace Selvelix.Common.Enums;
public static class Declaration
{
    public const int InitialValue = 0x01; // Initial Value
}
