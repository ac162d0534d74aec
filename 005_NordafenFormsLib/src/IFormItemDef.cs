/*
 * Common shape of form definition items; ExpandedDataset uses IsConditionalItem to decide how each
 * item is handled.
 */
namespace Nordafen.FormsLib
{
    public interface IFormItemDef
    {
        byte ID { get; set; }
        FDCommonAttribute CommonAttributes { get; set; }
        FDInputRule InputRule { get; set; }
        bool IsConditionalItem { get; }
        bool IsFieldItem { get; }
    }

}
