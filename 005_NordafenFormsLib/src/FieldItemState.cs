/*
 * Per-field flags and mask byte; ExpandedDataset zeroes Mask on every holder it builds.
 */
namespace Nordafen.FormsLib
{
    public struct FieldItemState
    {
        public FieldItemStateFlags Flags;
        public byte Mask;
    }

}
