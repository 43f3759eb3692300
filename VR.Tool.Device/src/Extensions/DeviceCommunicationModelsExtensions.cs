/*
 * Extension methods that interpret device responses: a firmware lock level becomes a
 * FirmwareLockStatus, and NVM dump sections (Ro, Rw, RwBck) are checked and rendered. Each dump
 * section arrives as base64 of bytes laid out as text, a NUL terminator, then a 4-byte CRC. Verify
 * checks that CRC per section, Decode replaces each section with its text, Indent adds line breaks
 * to that text, and ToHexDump replaces each section with a hex dump of its raw bytes. Verify,
 * Decode and ToHexDump all need the raw base64, so Verify goes first and Decode and ToHexDump are
 * alternatives; Indent only has effect after Decode.
 */
using VR.Tool.Device.Enums;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Common;
using VR.Tool.Common.Helpers;
using VR.Tool.Common.Models;
using System.Security.Cryptography;
using VR.Tool.Common.Attributes;
using Selvelix.Common;

namespace VR.Tool.Device.Extensions;

public static class DeviceCommunicationModelsExtensions
{
    /// <summary>
    /// Extension method for <see cref="FwlockResponse"/> to get <see cref="FirmwareLockStatus"/>.
    /// </summary>
    /// <param name="response">Object instance</param>
    /// <returns>Extension method result</returns>
    public static FirmwareLockStatus GetStatus(this FwlockResponse response)
    {
        if (response is null)
        {
            return FirmwareLockStatus.UnsafeCannotLock;
        }

        // An empty Available list gives max 0. Example: Available {1,2} and Level 1 gives
        // UnsafeCanLock, Level 2 gives Safe; Available empty with Level 0 gives UnsafeCannotLock.
        var max = response.Available.Count > 0 ? response.Available.Max() : 0;

        if (response.Level < max)
        {
            return FirmwareLockStatus.UnsafeCanLock;
        }
        else if (!(response.Level > 0))
        {
            return FirmwareLockStatus.UnsafeCannotLock;
        }
        else
        {
            return FirmwareLockStatus.Safe;
        }
    }

    [InfinitusTool]
    public static (bool ro, bool rw, bool rwBck) Verify(this DumpNvmResponse response)
    {
        Guard.IsNotNull(response);

        // Uses the reflected CRC-32 polynomial with an all-ones initial value; one instance is
        // shared by all three section checks.
        var crc = new Crc32(0xEDB88320, 0xFFFFFFFF);

        // An absent section counts as valid, so only sections that are present can make the tuple
        // report false.
        var ro = response.Ro != null ? IsDataValid(response.Ro, crc) : true;
        var rw = response.Rw != null ? IsDataValid(response.Rw, crc) : true;
        var rwBck = response.RwBck != null ? IsDataValid(response.RwBck, crc) : true;

        return (ro, rw, rwBck);
    }

    [InfinitusTool]
    public static void Decode(this DumpNvmResponse response)
    {
        Guard.IsNotNull(response);

        if (response.Ro != null)
        {
            // Converts base64 to UTF-8 text, then keeps only the text before the first NUL,
            // dropping the terminator and the CRC bytes. If there is no NUL (index -1), or the NUL
            // is the first character (index 0), the section becomes an empty string.
            response.Ro = DecodeSection(response.Ro);

            var index = response.Ro.IndexOf('\0');
            response.Ro = response.Ro[0..(index < 1 ? 0 : index)];
        }
        if (response.Rw != null)
        {
            response.Rw = DecodeSection(response.Rw);

            var index = response.Rw.IndexOf('\0');
            response.Rw = response.Rw[0..(index < 1 ? 0 : index)];
        }
        if (response.RwBck != null)
        {
            response.RwBck = DecodeSection(response.RwBck);

            var index = response.RwBck.IndexOf('\0');
            response.RwBck = response.RwBck[0..(index < 1 ? 0 : index)];
        }
    }

    [InfinitusTool]
    public static void Indent(this DumpNvmResponse response)
    {
        Guard.IsNotNull(response);
        if (response.Ro != null)
        {
            // Only rewrites text that contains quotes, braces or brackets. Base64 has none of
            // these, so on an undecoded section this changes nothing.
            response.Ro = IndentSection(response.Ro);
        }
        if (response.Rw != null)
        {
            response.Rw = IndentSection(response.Rw);
        }
        if (response.RwBck != null)
        {
            response.RwBck = IndentSection(response.RwBck);
        }
    }

    public static void ToHexDump(this DumpNvmResponse response)
    {
        Guard.IsNotNull(response);
        if (response.Ro != null)
        {
            // Decodes the base64 and passes the raw bytes, including the terminator and CRC, to
            // HexDumpHelper.Dump with 16 as its second argument.
            response.Ro = HexDumpHelper.Dump(Convert.FromBase64String(response.Ro), 16);
        }
        if (response.Rw != null)
        {
            response.Rw = HexDumpHelper.Dump(Convert.FromBase64String(response.Rw), 16);
        }
        if (response.RwBck != null)
        {
            response.RwBck = HexDumpHelper.Dump(Convert.FromBase64String(response.RwBck), 16);
        }
    }

    [InfinitusTool]
    internal static bool IsDataValid(string data, Crc32 crc32)
    {
        // The computed hash bytes are reversed before both values are read with BitConverter, so
        // the stored 4 bytes and the computed CRC are compared as one UInt32.
        var computed = ComputeCRC(data, crc32).Reverse().ToArray();
        var dataBytes = Convert.FromBase64String(data);
        // Points just past the first NUL, where the stored CRC begins. With no NUL this is 0, so
        // the first 4 bytes are read. If fewer than 4 bytes follow, BitConverter throws.
        var firstZeroIndex = Array.IndexOf(dataBytes, Convert.ToByte('\0')) + 1;
        var received = BitConverter.ToUInt32(dataBytes.Skip(firstZeroIndex).Take(4).ToArray(), 0);

        return received == BitConverter.ToUInt32(computed, 0);
    }

    [InfinitusTool]
    internal static byte[] ComputeCRC(string data, Crc32 crc32)
    {
        var dataBytes = Convert.FromBase64String(data);
        var firstZeroIndex = Array.IndexOf(dataBytes, Convert.ToByte('\0'));
        // Hashes the bytes up to and including the first NUL. With no NUL, Take(0) hashes an empty
        // array.
        dataBytes = dataBytes.Take(firstZeroIndex + 1).ToArray();

        return crc32.ComputeHash(dataBytes);
    }

    [InfinitusTool]
    internal static string DecodeSection(string base64EncodedData)
    {
        // Throws FormatException if the input is not valid base64.
        var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }

    internal static string IndentSection(string data)
    {
        // Breaks lines before a nested object that follows a space, after an object followed by a
        // key, before an array value and after an array followed by a key, and doubles existing
        // newlines after a closing brace. Example: {"a":[1],"b":2} becomes {"a":\n[1],\n"b":2}.
        data = data.Replace(" {\"", "\n{\"");
        data = data.Replace("},\"", "},\n\"");
        data = data.Replace("}\n", "}\n\n");
        data = data.Replace("\":[", "\":\n[");
        data = data.Replace("],\"", "],\n\"");
        return data;
    }
}
