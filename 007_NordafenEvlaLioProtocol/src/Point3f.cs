namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// 3D point configuration option - stored as a set of 32-bit floats
    /// </summary>
    public class Point3f : IConfigurationChunk
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        /// <summary>
        /// Three floats read in X, Y, Z order, 12 bytes in all.
        /// </summary>
        public void Parse(byte[] buffer, ref int ix)
        {
            X = Prs.F32(buffer, ref ix);
            Y = Prs.F32(buffer, ref ix);
            Z = Prs.F32(buffer, ref ix);
        }

        /// <summary>
        /// Must write in the same X, Y, Z order that Parse reads.
        /// </summary>
        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.F32(buffer, ref ix, X);
            Fmt.F32(buffer, ref ix, Y);
            Fmt.F32(buffer, ref ix, Z);
        }
    }
}
