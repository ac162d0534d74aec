/*
 * Kinds of value holder that ExpandedDataset.GetEcfType chooses between for each field.
 */
namespace Nordafen.FormsLib
{
    public enum EcfType
    {
        NumericU32,
        NumericByte,
        String,
        Conditional,
        ByteAndString,
        Pos,
    }

}
