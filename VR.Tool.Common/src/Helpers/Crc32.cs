using System.Buffers.Binary;
using System.Security.Cryptography;

namespace VR.Tool.Common.Helpers;

/// <summary>
/// Table-driven CRC-32 over a reflected polynomial (e.g. 0xEDB88320) with the given seed. The hash
/// is the final value XORed with all ones, as four big-endian bytes.
/// </summary>
public sealed class Crc32 : HashAlgorithm
{
    private readonly uint[] _table = new uint[256];
    private readonly uint _seed;
    private uint _hash;

    public Crc32(uint polynomial, uint seed)
    {
        for (uint i = 0; i < _table.Length; i++)
        {
            var entry = i;
            for (var bit = 0; bit < 8; bit++)
            {
                entry = (entry & 1) == 1 ? (entry >> 1) ^ polynomial : entry >> 1;
            }

            _table[i] = entry;
        }

        _seed = seed;
        HashSizeValue = 32;
        Initialize();
    }

    public override void Initialize()
    {
        _hash = _seed;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        for (var i = ibStart; i < ibStart + cbSize; i++)
        {
            _hash = (_hash >> 8) ^ _table[array[i] ^ (_hash & 0xFF)];
        }
    }

    protected override byte[] HashFinal()
    {
        var result = new byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(result, ~_hash);
        return result;
    }
}
