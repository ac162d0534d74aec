using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.Common.Security
{
    /// <summary>
    /// The TEA block cipher (64-bit blocks, 128-bit key of four words, 32 cycles) used as a
    /// chained hash: Feed runs the data through it block by block.
    /// </summary>
    public static class TeaWrapper
    {
        private const uint DELTA = 0x9E3779B9;
        private const int BLOCK_SIZE = 8;

        /// <summary>
        /// Encrypts one block, given as two words, with the first four words of keys.
        /// </summary>
        private static void Encrypt(uint[] keys, ref uint v0, ref uint v1)
        {
            uint sum = 0;
            for (int i = 0; i < 32; i++)
            {
                sum += DELTA;
                v0 += ((v1 << 4) + keys[0]) ^ (v1 + sum) ^ ((v1 >> 5) + keys[1]);
                v1 += ((v0 << 4) + keys[2]) ^ (v0 + sum) ^ ((v0 >> 5) + keys[3]);
            }
        }

        /// <summary>
        /// Chains data into the 8-byte state: each 8-byte block of data (the last one padded with
        /// zeros) is XORed into the state, which is then encrypted. Words are big-endian. Returns
        /// the new state; the given array is not changed.
        /// </summary>
        public static byte[] Feed(uint[] keys, byte[] state, byte[] data)
        {
            uint v0 = NetworkBitConverter.ToUInt32(state, 0);
            uint v1 = NetworkBitConverter.ToUInt32(state, 4);
            for (int offset = 0; offset < data.Length; offset += BLOCK_SIZE)
            {
                byte[] block = new byte[BLOCK_SIZE];
                Array.Copy(data, offset, block, 0, Math.Min(BLOCK_SIZE, data.Length - offset));
                v0 ^= NetworkBitConverter.ToUInt32(block, 0);
                v1 ^= NetworkBitConverter.ToUInt32(block, 4);
                Encrypt(keys, ref v0, ref v1);
            }

            byte[] result = new byte[BLOCK_SIZE];
            NetworkBitConverter.GetBytes(v0).CopyTo(result, 0);
            NetworkBitConverter.GetBytes(v1).CopyTo(result, 4);
            return result;
        }
    }
}
