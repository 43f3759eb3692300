/*
 * Converts prefixed hex text such as "0x3F800000" to float or double values and back. The hex is
 * read as big-endian, so on little-endian machines the bytes are reversed before BitConverter
 * reads them. For example, 3F 80 00 00 becomes 00 00 80 3F, which is 1.0 as a float.
 */
using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.Helpers;

[InfinitusTool(Description = "Taken from inifnitus tool and slightly refactored for current conventions.")]
internal class TypeConverterHelper
{
    private static readonly byte[] zeroHexNumber = new byte[8];

    public static double CoordinatesToDouble(string coordinates)
    {
        var hexCoordinate = CoordinatesToByteArray(coordinates);
        return BitConverter.ToDouble(hexCoordinate, 0);
    }

    public static float CoordinatesToSingle(string coordinates)
    {
        var hexCoordinate = CoordinatesToByteArray(coordinates);
        return BitConverter.ToSingle(hexCoordinate, 0);
    }

    /// <summary>
    /// The output has no prefix and separates byte pairs with dashes, so 1.0f gives "3F-80-00-00".
    /// </summary>
    public static string CoordinatesToString(float coordinates)
    {
        var bytes = BitConverter.GetBytes(coordinates);

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
        }

        return BitConverter.ToString(bytes);
    }

    public static byte[] CoordinatesToByteArray(string coordinates)
    {
        var convertedCoordinate = HexStringToByteArray(coordinates);

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(convertedCoordinate);
        }

        return convertedCoordinate;
    }

    public static byte[] HexStringToByteArray(string hex)
    {
        // The first two characters are dropped as the prefix without any check. "0x0" returns a
        // shared 8-byte zero array, and an odd digit count makes Substring throw.
        hex = hex.Substring(2);

        if (hex == "0")
        {
            return zeroHexNumber;
        }

        return Enumerable.Range(0, hex.Length)
            .Where(x => x % 2 == 0)
            .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
            .ToArray();
    }
}
