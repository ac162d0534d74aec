/*
 * Describes a conditional step in a form definition: a value range from MinValue to MaxValue, plus
 * a count of how many following items it governs. Both constructors set the CONDITIONAL bit in
 * CommonAttributes, which is what IsConditionalItem tests. Each then picks an input rule: DEFAULT
 * for the parameterless constructor, COND_MIN_MAX for a range, or COND once SetExactValue narrows
 * the range to one value. ExpandedDataset uses NumberOfItems to skip the governed items when the
 * conditional is not present.
 */
namespace Nordafen.FormsLib
{
    public class ConditionalItemDef : IFormItemDef
    {
        private FDCommonAttribute _commonAttributes;
        private FDInputRule _inputRule;
        private byte _conditionalFieldID = 0;
        /// <summary>
        /// Count of items after this one that ExpandedDataset skips when this conditional is not
        /// present.
        /// </summary>
        private byte _numberOfItems = 0;
        private uint _minValue = 0;
        private uint _maxValue = 0;
        private byte _id = 0;

        public FDCommonAttribute CommonAttributes
        {
            get { return _commonAttributes; }
            set { _commonAttributes = value; }
        }

        public FDInputRule InputRule
        {
            get { return _inputRule; }
            set { _inputRule = value; }
        }

        public byte ConditionalFieldID
        {
            get { return _conditionalFieldID; }
            set { _conditionalFieldID = value; }
        }

        public byte NumberOfItems
        {
            get { return _numberOfItems; }
            set { _numberOfItems = value; }
        }

        public uint MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public uint MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public byte ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool IsConditionalItem
        {
            // Tests only the CONDITIONAL bit, so other flags may be set alongside it. Assigning
            // CommonAttributes a value without that bit makes IsFieldItem true.
            get { return (((ushort)_commonAttributes & (ushort)FDCommonAttribute.CONDITIONAL) > 0); }
        }

        public bool IsFieldItem
        {
            get { return !IsConditionalItem; }
        }

        public override string ToString()
        {
            // Produces, for example, "Conditional Item: Next 3" when NumberOfItems is 3.
            return string.Format("Conditional Item: Next {0}", this.NumberOfItems);
        }

        public ConditionalItemDef()
        {
            _commonAttributes = FDCommonAttribute.CONDITIONAL;
            _inputRule = FDInputRule.DEFAULT;
        }

        /// <summary>
        /// Collapses the range to a single value and switches the rule to COND whatever it was
        /// before. For example, SetExactValue(5) leaves MinValue 5 and MaxValue 5.
        /// </summary>
        public void SetExactValue(uint exactValue)
        {
            _minValue = exactValue;
            _maxValue = exactValue;
            _inputRule = FDInputRule.COND;
        }

        /// <summary>
        /// This constructor sets the CONDITIONAL attribute, so IsConditionalItem reads true.
        /// </summary>
        public ConditionalItemDef(uint minValue, uint maxValue)
        {
            _commonAttributes = FDCommonAttribute.CONDITIONAL;
            _minValue = minValue;
            _maxValue = maxValue;
            _inputRule = FDInputRule.COND_MIN_MAX;
        }

    }
}
