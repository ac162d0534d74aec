using System;
using System.Collections.Generic;
using System.Linq;

using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    enum FrameState
    {
        Idle,
        Len1,
        Len2,
        Body,
        BodyEsc,
        Ding
    }
/// <summary>
/// A class for framing a Byte message protocol, specifically that of the Antaris 4 and Hemisphere
/// receiver protocol, which is functionally equivelant to Base-128 packed integers, except that the 
/// MSB is always set, to ensure resyncronization when parsing a protocol stream.
/// </summary>
    public class ByteFrame
    {
        public const int MaxLength = 16384;
        const byte DLE = 0x10;
        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte ESC_XOR = 0x33;

        byte[] _buffer = new byte[MaxLength]; //Maximum size of the state.
        int _ix = 0;
        int _frameLength;
        FrameState _frameState = FrameState.Idle;

        /// <summary>
        /// Frame state persists between calls, so a frame split across several reads is completed
        /// by a later call. Only the len bytes starting at ix are scanned.
        /// </summary>
        public IEnumerable<byte[]> Feed(byte[] bytes, int ix, int len)
        {
            for (int i = ix; i < ix + len; i++)
            {
                byte b = bytes[i];
                _frameState = HandleByte(b);
                if (_frameState == FrameState.Ding)
                {
                    // The frame body is copied out, so the yielded array stays valid after _buffer
                    // is reused for the next frame.
                    yield return _buffer.SubArray(0, _ix);
                    _frameState = FrameState.Idle;
                }
            }
        }
        
        public void Reset()
        {
            _frameState = FrameState.Idle;
            _ix = 0;
        }

        private FrameState HandleByte(byte b)
        {
            // STX restarts a frame from any state, including mid-body, which resynchronises on a
            // corrupted stream. This works because STX never appears unescaped inside a body.
            if (b == STX)
            {
                _ix = 0;
                return FrameState.Len1;
            }
            else
            {
                switch (_frameState)
                {
                    case FrameState.Len1:
                        // Both length bytes must have the top bit set, so a length byte can never
                        // equal STX, ETX or DLE. Anything else drops back to Idle and waits for
                        // the next STX.
                        if((b&0x80)>0)
                        {
                            // High 7 bits of a 14-bit length; 0x81 then 0x85 gives (1<<7)+5 = 133
                            // bytes.
                            _frameLength = (b&0x7F)<<7;
                            return FrameState.Len2;
                        }
                        else
                        {
                            return FrameState.Idle;
                        }
                    case FrameState.Len2:
                        if((b & 0x80)>0)
                        {
                            _frameLength += (b&0x7F);
                            return FrameState.Body;
                        }
                        else
                        {
                            return FrameState.Idle;
                        }
                    case FrameState.Body:
                        if (b == ETX)
                        {
                            // A frame is delivered only when the unescaped body length matches the
                            // header; otherwise it is discarded.
                            if (_frameLength == _ix)
                            {
                                return FrameState.Ding;
                            }
                            else
                            {
                                DebugMessage("Invalid length on ETX received");
                                return FrameState.Idle;
                            }
                        }
                        else if (b == DLE)
                        {
                            return FrameState.BodyEsc;
                        }
                        else
                        {
                            // Bodies longer than MaxLength abandon the frame rather than overwrite
                            // memory.
                            if (_ix < _buffer.Length)
                            {
                                _buffer[_ix++] = b;
                                return FrameState.Body;
                            }
                            else
                            {
                                DebugMessage("Buffer overrun in frame parsing, reseting state");
                                return FrameState.Idle;
                            }
                        }
                    case FrameState.BodyEsc:
                        // Undoes the stuffing in FrameMessage: the escaped byte was XORed with
                        // 0x33, so STX 0x02 travels as DLE 0x31.
                        b = (byte)(b ^ ESC_XOR);
                        if (_ix < _buffer.Length)
                        {
                            _buffer[_ix++] = b;
                            return FrameState.Body;
                        }
                        else
                        {
                            DebugMessage("Buffer overrun in frame parsing, reseting state");
                            return FrameState.Idle;
                        }
                }
                return FrameState.Idle;
            }
        }

        /// <summary>
        /// Wraps a Byte body in the Antaris 4 / Hemisphere comports protocol framing.
        /// </summary>
        /// <param name="message">The body of the message, untagged and unframed</param>
        /// <returns>The framed message, with byte stuffing for any protocol escapes.</returns>
        public static byte[] FrameMessage(byte[] message)
        {
            // Four extra bytes for STX, two length bytes and ETX, plus one DLE for each byte that
            // needs escaping.
            int len = 4 + message.Length + message.Count(b => ((b==STX)||(b==ETX)||(b==DLE)));
            byte[] frame = new byte[len];
            int loc = 0;
            frame[loc++] = 0x02; //STX

            // The length field holds only 14 bits, so lengths of 16384 or more wrap silently;
            // MaxLength is the matching receive limit.
            frame[loc++] = (byte)(message.Length >> 7 & 0x7F | 0x80);
            frame[loc++] = (byte)(message.Length & 0x7F | 0x80);

            foreach (byte b in message)
            {
                if((b==STX)||(b==ETX)||(b==DLE))
                {
                    frame[loc++] = DLE;
                    frame[loc++] = (byte)(b ^ ESC_XOR);
                }
                else
                    frame[loc++] = b;
            }
            frame[loc++] = 0x03; //ETX
            return frame;
        }

        private void DebugMessage(string message)
        {
        }
    }
}
