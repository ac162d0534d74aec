/*
 * Wraps messages in a byte-stuffed serial frame and recovers them from a byte stream. FrameMessage
 * writes STX, two length bytes, the body with STX, ETX and DLE escaped as DLE plus the byte XOR
 * 0x33, then ETX. On receive, Feed passes each byte to HandleByte, a state machine whose state,
 * body buffer and expected length live in instance fields, so a frame split across several Feed
 * calls is still assembled and yielded when it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Extensions;

namespace Nordafen.Serialization
{
    /// <summary>
    /// Serializer/Deserializer for Serial frame-oriented protocols.
    /// </summary>
    public class ByteFrame
    {
        /// <summary>
        /// Maximum length allowed in a frame.
        /// </summary>
        public const int MaxLength = 16384;

        /// <summary>
        /// Ding marks a finished frame whose byte count matched its length header; Feed yields it
        /// and then returns to Idle.
        /// </summary>
        private enum FrameState { Idle, Len1, Len2, Body, BodyEsc, Ding };
        /// <summary>
        /// DLE byte
        /// </summary>
        private const byte DLE = (byte)0x10;
        /// <summary>
        /// Start of frame
        /// </summary>
        private const byte STX = (byte)0x02;
        /// <summary>
        /// End of frame
        /// </summary>
        private const byte ETX = (byte)0x03;
        /// <summary>
        /// Escape XOR value
        /// </summary>
        private const byte ESC_XOR = (byte)0x33;

        private byte[] _buffer = new byte[MaxLength];
        private int _ix;
        private FrameState _frameState;
        private int _frameLength;

        /// <summary>
        /// Being an iterator, Feed consumes no bytes until the result is enumerated; the requested
        /// range is clamped to the array, so a negative ix starts at 0.
        /// </summary>
        public IEnumerable<byte[]> Feed(byte[] bytes, int ix, int len)
        {
            int start = Math.Max(ix, 0);
            int stop = Math.Min(ix + len, bytes.Length);
            for (int i = start; i < stop; ++i)
            {
                var b = bytes[i];
                _frameState = HandleByte(b);
                if (FrameState.Ding == _frameState)
                {
                    yield return _buffer.SubArray(0, _ix);
                    _frameState = FrameState.Idle;
                }
            }
        }

        /// <summary>
        /// Manually resets the serial framer state
        /// </summary>
        public void Reset()
        {
            _frameState = FrameState.Idle;
            _ix = 0;
        }

        private FrameState HandleByte(byte b)
        {
            // STX restarts a frame from any state, discarding any partial body.
            if (STX == b)
            {
                _ix = 0;
                return FrameState.Len1;
            }
            switch (_frameState)
            {
                // Length bytes must have the high bit set and carry 7 bits each: 0x82 then 0xAC
                // gives (2 << 7) + 44 = 300. A byte without the high bit drops the frame.
                case FrameState.Len1:
                    if (0 < (b & 0x80))
                    {
                        _frameLength = (b & 0x7f) << 7;
                        return FrameState.Len2;
                    }
                    return FrameState.Idle;
                case FrameState.Len2:
                    if (0 < (b & 0x80))
                    {
                        _frameLength += b & 0x7f;
                        return FrameState.Body;
                    }
                    return FrameState.Idle;
                // ETX is accepted only when the stored byte count equals the header length;
                // otherwise the frame is discarded.
                case FrameState.Body:
                    if (ETX == b)
                    {
                        if (_frameLength == _ix)
                            return FrameState.Ding;
                        DebugMessage("Invalid length on ETX received");
                        return FrameState.Idle;
                    }
                    if (DLE == b)
                        return FrameState.BodyEsc;
                    if (_ix < _buffer.Length)
                    {
                        _buffer[_ix++] = b;
                        return FrameState.Body;
                    }
                    DebugMessage("Buffer overrun in frame parsing, reseting state");
                    return FrameState.Idle;
                // Reverses the sender's escape, e.g. 0x31 ^ 0x33 restores STX 0x02.
                case FrameState.BodyEsc:
                    b ^= ESC_XOR;
                    if (_ix < _buffer.Length)
                    {
                        _buffer[_ix++] = b;
                        return FrameState.Body;
                    }
                    DebugMessage("Buffer overrun in frame parsing, reseting state");
                    return FrameState.Idle;
                // In Idle or Ding, bytes are ignored until the next STX.
                default:
                    break;
            }
            return FrameState.Idle;
        }

        /// <summary>
        /// Frames a byte array of args into a serial message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static byte[] FrameMessage(byte[] message)
        {
            // Size is the body plus STX, two length bytes and ETX, plus one DLE per escaped byte:
            // a body of 0x02, 0x41 needs 7 bytes.
            var result = new byte[message.Length + 4 + message.Count(b => (b == STX || b == ETX || b == DLE))];
            int o = 0;
            result[o++] = STX;
            result[o++] = (byte)((message.Length >> 7) & 0x7f | 0x80);
            result[o++] = (byte)((message.Length) & 0x7f | 0x80);
            foreach (var b in message)
            {
                if (b == STX || b == ETX || b == DLE)
                {
                    result[o++] = DLE;
                    result[o++] = (byte)(b ^ ESC_XOR);
                }
                else
                    result[o++] = b;
            }
            result[o++] = ETX;
            return result;
        }

        private void DebugMessage(string message)
        {
        }
    }
}
