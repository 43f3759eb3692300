/*
 * Eye position stored as ushort: Unknown zero, Le one, Re two.
 */
namespace VR.Tool.Device.Enums
{
    public enum Position : ushort
    {
        Unknown = 0,
        Le = 1,
        Re = 2
    }
}
