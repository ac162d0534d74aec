using System;
using System.Runtime.InteropServices;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// The value of one Sprite parameter. Bool, Int, UInt and Double share their storage, so
    /// assigning Double = 0 zeroes the others and an Int written by an editor reads back as UInt.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DataUnion
    {
        [FieldOffset(0)] public bool Bool;
        [FieldOffset(0)] public int Int;
        [FieldOffset(0)] public uint UInt;
        [FieldOffset(0)] public double Double;
        [FieldOffset(8)] public DDU DDU;
        [FieldOffset(32)] public byte[] Opaque8;
        [FieldOffset(40)] public FormSegment FormSegment;
        [FieldOffset(56)] public PolygonSegment PolygonSegment;
    }

    /// <summary>
    /// Two doubles and an unsigned value, e.g. a waypoint's latitude, longitude and radius.
    /// </summary>
    public struct DDU
    {
        public double Double1;
        public double Double2;
        public uint UInt;
    }

    /// <summary>
    /// One segment of a form: the form is sent in slices of MAX_SEGMENT_LENGTH bytes, each slice
    /// carrying the form's ID, revision, total length and the mask of valid segments.
    /// </summary>
    public struct FormSegment
    {
        public const int MAX_SEGMENT_LENGTH = 256;

        public byte FormID;
        public byte Revision;
        public ushort ValidSegmentMask;
        public ushort TotalLength;
        public byte[] Buffer;

        public static FormSegment Empty()
        {
            return new FormSegment { Buffer = new byte[MAX_SEGMENT_LENGTH] };
        }

        /// <summary>
        /// One bit for each segment that the total length needs.
        /// </summary>
        public ushort MinimumValidSegmentMask
        {
            get { return SegmentMask(TotalLength, MAX_SEGMENT_LENGTH); }
        }

        public bool IsValid()
        {
            return TotalLength > 0 && (ValidSegmentMask & MinimumValidSegmentMask) == MinimumValidSegmentMask;
        }

        internal static ushort SegmentMask(int totalLength, int segmentLength)
        {
            int segments = (totalLength + segmentLength - 1) / segmentLength;
            return (ushort)((1 << Math.Min(segments, 16)) - 1);
        }
    }

    /// <summary>
    /// One segment of a polygon: its signature, ID, total length, the mask of valid segments and
    /// up to 255 bytes of data (SegmentLength of them used).
    /// </summary>
    public struct PolygonSegment
    {
        public const int MAX_BUFFER_LENGTH = 255;
        /// <summary>Bytes of polygon data in each segment.</summary>
        public const int SEGMENT_LENGTH = 168;

        public uint Signature;
        public ushort PolygonID;
        public ushort ValidSegmentMask;
        public ushort TotalLength;
        public int SegmentLength;
        public byte[] Buffer;

        public static PolygonSegment Empty()
        {
            return new PolygonSegment { Buffer = new byte[MAX_BUFFER_LENGTH] };
        }

        public ushort MinimumValidSegmentMask
        {
            get { return FormSegment.SegmentMask(TotalLength, SEGMENT_LENGTH); }
        }

        public bool IsValid()
        {
            return TotalLength > 0 && (ValidSegmentMask & MinimumValidSegmentMask) == MinimumValidSegmentMask;
        }
    }
}
