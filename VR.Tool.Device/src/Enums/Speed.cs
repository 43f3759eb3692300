/*
 * Speed ranks stored as ushort, from Unknown zero up to SuperPlus five.
 */
namespace VR.Tool.Device.Enums
{
    public enum Speed : ushort
    {
        Unknown = 0,
        Low = 1,
        Full = 2,
        High = 3,
        Super = 4,
        SuperPlus = 5
    }
}
