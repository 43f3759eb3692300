/*
 * Tags an enum field with a parent enum value, which EnumExtensions.GetGroup reads back by
 * reflection to learn which group the field belongs to.
 */
namespace Selvelix.Common.Enums;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class EnumGroupAttribute : Attribute
{
    private readonly Enum _groupEnum;

    #region Constructors

    public EnumGroupAttribute(object parentEnum)
    {
        Guard.IsNotNull(parentEnum);

        _groupEnum = parentEnum as Enum ?? throw new ArgumentException($"'{parentEnum.GetType()}' not enum type.");
    }

    #endregion Constructors

    public Enum GroupEnum => _groupEnum;
}
