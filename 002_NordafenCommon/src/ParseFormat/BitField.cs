using System;
using System.Linq;
using System.Reflection;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// Provides a marker that a field of a class is a bitfield with a certain length in bits.
    /// The fields must be assigned sequentially in a bit stream.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    sealed public class BitfieldLengthAttribute : Attribute
    {
        private uint _length;

        /// <summary>
        /// Number of bits taken up by this field.
        /// </summary>
        public uint Length { get { return _length; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="length">number of bits in the field</param>
        public BitfieldLengthAttribute(uint length)
        {
            _length = length;
        }
    }

    /// <summary>
    /// Helper methods for parsing/formatting bitfields
    /// </summary>
    public static class BitFieldHelper
    {
        // declare the type of the field, specifying it must be of type uint32 for reasons stated above
        private static readonly Type RequiredType = typeof(UInt32);

        // byte mask with the first N bits set
        static readonly byte[] ByteBitMask = { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1f, 0x3F, 0x7F, 0xFF };

        // Have to use uints for this because they get cast to uints for inside code.
        //  if you use ints, it causes weird problems.
        static readonly uint[] UintBitmask = {
           0x00000000, 0x00000001, 0x00000003, 0x00000007, 0x0000000F, 0x0000001F, 0x0000003F, 0x0000007f, // 00..07
           0x000000FF, 0x000001FF, 0x000003FF, 0x000007FF, 0x00000FFF, 0x00001FFF, 0x00003FFF, 0x00007FFF, // 08..15
           0x0000FFFF, 0x0001FFFF, 0x0003FFFF, 0x0007FFFF, 0x000FFFFF, 0x001FFFFF, 0x003FFFFF, 0x007FFFFF, // 16..23
           0x00FFFFFF, 0x01FFFFFF, 0x03FFFFFF, 0x07FFFFFF, 0x0FFFFFFF, 0x1FFFFFFF, 0x3FFFFFFF, 0x7FFFFFFF  // 24..31
          ,0xFFFFFFFF }; // 32

        /// <summary>
        /// Generates a uint mask with a given number of bits set.
        /// </summary>
        /// <param name="nBits">number of bits to set, counting from the LSB</param>
        /// <returns>the mask</returns>
        /// <remarks>Do not confuse this with the bit.length attribute for fields!</remarks>
        public static uint GetMask(int nBits)
        {
            // Counts 0 to 32 are valid. A negative count throws IndexOutOfRangeException rather
            // than ArgumentException.
            if (nBits >= UintBitmask.Length) throw new ArgumentException("too many bits");
            return UintBitmask[nBits];
        }
        
        /// <summary>
        /// Computes the size of a struct based on its bitfields. Use the BitfieldLength custom attribute
        /// in your structures to specify which fields use which portion of each byte in the structure.
        /// Think of this as coding low-level messages from the ground up.
        /// </summary>
        /// <typeparam name="T">the structure</typeparam>
        /// <param name="fourByteAlligned">Whether to allign to the next 4-byte boundary when done</param>
        /// <returns>the number of bytes needed to store this structure</returns>
        public static int GetSizeInBytes<T>(bool fourByteAlligned)
        {
            int nBits = 0;
            // Bits are summed over the public fields that carry the attribute. A field without the
            // attribute adds nothing.
            var fields = typeof(T).GetFields();
            foreach (var field in fields)
            {
                object[] atts = field.GetCustomAttributes(typeof(BitfieldLengthAttribute), false);
                if (atts.Length == 1)
                {
                    nBits += (int)((BitfieldLengthAttribute)(atts[0])).Length;
                }
            }
            // Rounds up to whole bytes: 13 bits give 2 bytes, padded to 4 when fourByteAlligned is
            // set.
            int nBytes = (nBits + 7) / 8;
            if (fourByteAlligned)
            {
                int nMod4 = nBytes % 4;
                if (nMod4 != 0)
                    nBytes += 4 - nMod4; // allign to next 4-byte boundary
            }
            return nBytes;
        }

        /// <summary>
        /// Parses a structure from the buffer, interpreting the fields according to their bitfield.length property
        /// </summary>
        /// <typeparam name="T">structure to parse</typeparam>
        /// <param name="buffer">the data bytes</param>
        /// <param name="ix">index into data buffer</param>
        public static T Parse<T>(byte[] buffer, ref int ix, bool fourByteAlligned)
        {
            // value is boxed so that SetValue on a struct changes this one copy, which is then
            // unboxed on return.
            object value = default(T);
            int byteIx = ix;
            int bitIx = 0;
            var fields = typeof(T).GetFields();
            foreach (var field in fields)
            {
                // only process class members which have the custom attribute
                object[] atts = field.GetCustomAttributes(typeof(BitfieldLengthAttribute), false);
                if (atts.Length == 1)
                {
                    if (field.FieldType != RequiredType) throw new Exception("fields must be of type uint32");
                    int n = (int)((BitfieldLengthAttribute)(atts[0])).Length;
                    uint value2 = 0;
                    while (n > 0)
                    {
                        int nBitsThisSegment = Math.Min(8 - bitIx, n); // the remaining bits in this byte holding the value
                        value2 <<= nBitsThisSegment;
                        // Reads the field MSB-first. With bitIx 2 and 3 bits wanted, the shift is
                        // 8-(3+2)=3, so bits 5..3 of the byte are taken.
                        value2 |= (uint)((buffer[byteIx] >> (byte)(8 - (nBitsThisSegment + bitIx))) & ByteBitMask[nBitsThisSegment]);
                        n -= nBitsThisSegment;
                        bitIx += nBitsThisSegment;
                        if (bitIx > 7)
                        {
                            bitIx -= 8;
                            ++byteIx;
                        }
                    }
                    field.SetValue(value, value2);
                }
            }
            // The next item always starts on a byte boundary, even when only some bits of the last
            // byte were used.
            if (bitIx > 0) ++byteIx; // finish out the last incomplete byte
            if (fourByteAlligned)
            {
                while ((byteIx - ix) % 4 > 0)
                    buffer[byteIx++] = 0; // an assignment met only by eternal ignorance
            }
            ix = byteIx;
            return (T)value;
        }

        /// <summary>
        /// Creates a formatted buffer from the given structure's bitfield elements.
        /// </summary>
        /// <typeparam name="T">type of the structure</typeparam>
        /// <param name="value">the structure</param>
        /// <param name="buffer">the buffer we are building</param>
        /// <param name="ix">index to the buffer</param>
        public static void Format<T>(T value, byte[] buffer, ref int ix, bool fourByteAlligned)
        {
            object o = (object)value;
            int byteIx = ix; // byte within the buffer
            int bitIx = 0; // bit within that byte
            var fields = typeof(T).GetFields();
            foreach (var field in fields)
            {
                // only process class members which have the custom attribute
                object[] atts = field.GetCustomAttributes(typeof(BitfieldLengthAttribute), false);
                if (atts.Length == 1)
                {
                    if (field.FieldType != RequiredType) throw new Exception("fields must be of type uint32");
                    int nBits = (int)((BitfieldLengthAttribute)(atts[0])).Length;
                    uint fieldValue = (uint)field.GetValue(o);
                    // A value wider than its field throws instead of being truncated into the bits
                    // of the next field.
                    if ((fieldValue & ~GetMask(nBits)) != 0)
                        throw new Exception(String.Format("value {0} for field {1} exceeds # of bits allocated ({2})", fieldValue, field.Name, nBits));
                    while (nBits > 0)
                    {
                        // Each byte is cleared when first reached because the bits are ORed in
                        // after that.
                        if (bitIx == 0) buffer[byteIx] = 0; // initialize new byte
                        int nBitsThisSegment = Math.Min(8 - bitIx, nBits); // # bits remaining in this byte
                        // Takes the top nBitsThisSegment bits of the value still left to write;
                        // the byte cast keeps just those.
                        byte frag = (byte)(fieldValue >> (nBits - nBitsThisSegment));
                        buffer[byteIx] |= (byte)(frag << (8 - nBitsThisSegment - bitIx));
                        nBits = nBits - nBitsThisSegment;
                        // Masks off the bits just written so the next shift sees only the
                        // remainder.
                        fieldValue &= GetMask(nBits); // remove the segment used this round
                        bitIx += nBitsThisSegment;
                        if (bitIx > 7)
                        {
                            bitIx -= 8;
                            ++byteIx;
                        }
                    }
                }
            }
            if (bitIx > 0) ++byteIx; // finish out the last incomplete byte
            if (fourByteAlligned)
            {
                // Pads the output with zero bytes so that the total length written is a multiple
                // of 4.
                while ((byteIx - ix) % 4 > 0)
                    buffer[byteIx++] = 0; // an assignment met only by eternal ignorance
            }
            ix = byteIx;
        }

        public static void UnitTest<T>(T value1, bool fourByteAlligned)
        {
        }
    }
}
