/*
 * Stores the vehicle model and three float dimensions as one configuration block. The block is a
 * 16-bit model code, ten reserved bytes, then wheelbase, front track width and rear track width.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// VehicleDetails - configure options about the vehicle that are not related to the physical location of the EvlaLio
    /// </summary>
    public class VehicleDetails : IConfigurationChunk
    {
        public VehicleModel Model { get; set; }
        public float Wheelbase { get; set; }
        public float FrontTrackWidth { get; set; }
        public float RearTrackWidth { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            Model = (VehicleModel)Prs.U16(buffer, ref ix);
            // Ten reserved bytes put the first float at offset 12 of the block. Format writes the
            // same gap so the two layouts stay aligned.
            Prs.Reserved(buffer, ref ix, 10);
            Wheelbase = Prs.F32(buffer, ref ix);
            FrontTrackWidth = Prs.F32(buffer, ref ix);
            RearTrackWidth = Prs.F32(buffer, ref ix);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U16(buffer, ref ix, (ushort)Model);
            Fmt.Reserved(buffer, ref ix, 10);
            Fmt.F32(buffer, ref ix, Wheelbase);
            Fmt.F32(buffer, ref ix, FrontTrackWidth);
            Fmt.F32(buffer, ref ix, RearTrackWidth);
        }
    }
}
