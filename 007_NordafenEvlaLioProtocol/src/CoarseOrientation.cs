namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Takes four bytes on the wire: X, Z, then two reserved bytes.
    /// </summary>
    public class CoarseOrientation : IConfigurationChunk
    {
        /// <summary>
        /// Orientation is stored as an X/Z direction, making it easier to deal with gimbal lock
        /// when moving the EvlaLio to different orientations
        /// The Y axis is calculated as Z cross X, but will be stored in other places as a matrix
        /// 
        /// Straight up and down on normal vehicles (Z pointed down, X pointed frontward) is so common
        /// it will just be stored as "zeros" and pointed "forward".
        /// </summary>
        public Direction X { get; set; }
        /// <summary>
        /// Defaults to Down so that a new instance with X left at its default describes the common
        /// mounting.
        /// </summary>
        public Direction Z { get; set; } = Direction.Down;

        public void Parse(byte[] buffer, ref int ix)
        {
            X = (Direction)Prs.U8(buffer, ref ix);
            Z = (Direction)Prs.U8(buffer, ref ix);
            // The reserved pair keeps the chunk at four bytes and must be skipped for any later
            // field to line up.
            Prs.Reserved(buffer, ref ix, 2);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)X);
            Fmt.U8(buffer, ref ix, (byte)Z);
            // Writes the same reserved pair that Parse skips.
            Fmt.Reserved(buffer, ref ix, 2);
        }
    }
}
