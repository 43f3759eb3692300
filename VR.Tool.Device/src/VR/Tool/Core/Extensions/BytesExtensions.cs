/*
 * Reads and writes fields of a byte buffer at a BinaryFieldDescriptor's Offset and Length,
 * converting with BitConverter in the machine's byte order.
 */
using System;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Extensions;

public static class BytesExtensions
{
    public static uint GetUInt(this byte[] bytes, BinaryFieldDescriptor descriptor)
    {
        // ToUInt32 needs at least 4 bytes, so a shorter Length throws, as does a field outside the
        // array.
        return BitConverter.ToUInt32(bytes.AsSpan(descriptor.Offset, descriptor.Length));
    }

    public static void SetUInt(this byte[] bytes, BinaryFieldDescriptor descriptor, uint value)
    {
        var valueBytes = BitConverter.GetBytes(value);

        if (valueBytes.Length != descriptor.Length)
            throw new ArgumentException("Provided value does not have same size in bytes as descriptor to which it should be stored!");

        // A null buffer or out-of-range field is skipped silently: Offset 8, Length 4 writes into
        // a 12-byte array but not an 11-byte one.
        if (bytes != null && descriptor.Offset >= 0 && descriptor.Offset + descriptor.Length <= bytes.Length)
            valueBytes.CopyTo(bytes, descriptor.Offset);
    }

    public static uint GetUInt(this Span<byte> bytes, BinaryFieldDescriptor descriptor)
    {
        return BitConverter.ToUInt32(bytes.Slice(descriptor.Offset, descriptor.Length));
    }

    public static bool GetBool(this byte[] bytes, BinaryFieldDescriptor descriptor)
    {
        // ToBoolean reads only the slice's first byte; any non-zero value gives true.
        return BitConverter.ToBoolean(bytes.AsSpan(descriptor.Offset, descriptor.Length));
    }

    public static bool GetBool(this Span<byte> bytes, BinaryFieldDescriptor descriptor)
    {
        return BitConverter.ToBoolean(bytes.Slice(descriptor.Offset, descriptor.Length));
    }
}
