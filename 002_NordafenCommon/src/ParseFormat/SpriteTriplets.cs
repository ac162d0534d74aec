/*
 * Keeps an ordered list of token/data pairs and converts them to and from a byte stream. Add turns
 * a typed value into bytes using SpriteFormat's big-endian layouts, and GetValue turns the bytes
 * of the first matching token back into the requested type. Format writes each pair as a uintvar
 * token, a uintvar length and the raw bytes, and Parse reads such pairs until the buffer ends.
 * Tokens are passed as object and unboxed with an int cast, so each must unbox to int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public class Triplet
    {
        public int Token;
        public byte[] Data;

        public int Length
        {
            get { return Data.Length; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Token, Conversions.ToHexString(Data, 0, false));
        }
    }

    public class Triplets
    {
        #region Properties

        public List<Triplet> All { get { return _triplets; } }

        #endregion

        #region Private Fields

        private List<Triplet> _triplets = new List<Triplet>();

        #endregion

        #region Public Methods

        public bool ContainsToken(object token)
        {
            return _triplets.Exists(x => x.Token == (int)token);
        }

        /// <summary>
        /// Uses the first triplet with the token; First throws InvalidOperationException when there
        /// is none. An int is read as a U32 and reinterpreted, so 0xFFFFFFFF gives -1. byte and
        /// bool look only at Data[0], and byte[] returns the stored array itself.
        /// </summary>
        public T GetValue<T>(object token)
        {
            var triplet = _triplets.First(x => x.Token == (int)token);

            object value;
            int index = 0;

            if (typeof(T) == typeof(UInt32))
                value = SpriteParse.U32(triplet.Data, ref index);
            else if (typeof(T) == typeof(int))
                value = (int)SpriteParse.U32(triplet.Data, ref index);
            else if (typeof(T) == typeof(UInt16))
                value = SpriteParse.U16(triplet.Data, ref index);
            else if (typeof(T) == typeof(byte))
                value = triplet.Data[0];
            else if (typeof(T) == typeof(bool))
                value = triplet.Data[0] > 0;
            else if (typeof(T) == typeof(DateTime))
                value = SpriteParse.U32(triplet.Data, ref index).ToDateTime();
            else if (typeof(T) == typeof(byte[]))
                value = triplet.Data;
            else if (typeof(T) == typeof(string))
                value = Conversions.ToString(triplet.Data, 0);
            else
                throw new NotImplementedException("cannot get value for that type of data");

            return (T)value;      
        }

        /// <summary>
        /// Integers and DateTime are stored big-endian in 4 bytes (UInt16 in 2), matching what
        /// GetValue reads. A byte[] is stored by reference, not copied, and tokens are not checked
        /// for duplicates.
        /// </summary>
        public void Add(object token, object data)
        {
            byte[] value;
            int index = 0;

            if (data is int)
            {
                value = new byte[4];
                SpriteFormat.U32((UInt32)(int)data, value, ref index);
            }
            else if (data is UInt32)
            {
                value = new byte[4];
                SpriteFormat.U32((UInt32)data, value, ref index);
            }
            else if (data is UInt16)
            {
                UInt16 u16 = (UInt16)data;
                value = new byte[] { (byte)(u16 >> 8), (byte)u16 };
            }
            else if (data is byte)
            {
                value = new byte[] { (byte)data };
            }
            else if (data is bool)
            {
                value = new byte[] { (bool)data ? (byte)1 : (byte)0 };
            }
            else if (data is DateTime)
            {
                value = new byte[4];
                SpriteFormat.U32(((DateTime)data).ToTimestamp(), value, ref index);
            }
            else if (data is byte[])
                value = data as byte[];
            else if (data is string)
                value = (data as string).ToBytes();
            else
                throw new NotImplementedException("cannot create a triplet with this data type");

            _triplets.Add(new Triplet { Token = (int)token, Data = value });
        }

        public byte[] Format()
        {
            // Each triplet needs at most two 5-byte uintvars plus its data, so 10 spare bytes per
            // entry always suffice; the buffer is then trimmed to index. Token 3 with 2 data bytes
            // takes 03 02 xx xx.
            byte[] buffer = new byte[_triplets.Sum(x => x.Length) + _triplets.Count * 10];

            int index = 0;

            foreach (var triplet in _triplets)
            {
                SpriteFormat.uintvar((uint)triplet.Token, buffer, ref index);
                SpriteFormat.uintvar((uint)triplet.Length, buffer, ref index);
                SpriteFormat.opaqueN(triplet.Data, triplet.Length, buffer, ref index);
            }

            var result = new byte[index];

            Array.Copy(buffer, 0, result, 0, result.Length);

            return result;
        }

        public static Triplets Parse(byte[] buf, ref int ix)
        {
            Triplets triplets = new Triplets();

            // Reads until the end of buf, so the triplets must fill the rest of it. A truncated
            // entry makes the SpriteParse wrappers throw; on success ix ends at buf.Length.
            while (ix < buf.Length)
            {
                var token = (int)SpriteParse.uintvar(buf, ref ix);
                int length = (int)SpriteParse.uintvar(buf, ref ix);
                var data = SpriteParse.opaqueN(length, buf, ref ix);

                triplets._triplets.Add(new Triplet { Token = token, Data = data });
            }

            return triplets;
        }

        #endregion
    }
}
