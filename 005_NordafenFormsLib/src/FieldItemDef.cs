/*
 * Describes one item of a form definition: its data type, input and prompt rules, numeric or
 * length range, list choices and elevation settings, with attribute bits packed into a single
 * flags field. The setter methods SetMinMax, SetListItems and SetPromptText change both a value
 * and a related rule or flag, so they differ from assigning the plain properties. Helper
 * properties derive the entry kind (text, number, list) and the prompt escape prefix from these
 * fields, and the file writer reads them to describe the item.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.FormsLib
{
    public class FieldItemDef : IFormItemDef
    {
        // object properties
        FDCommonAttribute _commonAttributes;
        FDInputRule _inputRule;
        FDPromptRule _promptRules;
        string _promptText = "";
        FDDataType _dataType;
        UInt32 _minNumber;
        UInt32 _maxNumber;
        Byte _id;
        string[] _listItems;
        List<Byte> _elevatedListItems = new List<byte>(); // list of indexes that cause the report to be incident

        // declare properties
        public FDCommonAttribute CommonAttributes { get { return _commonAttributes; } set { _commonAttributes = value; } }
        public FDInputRule InputRule { get { return _inputRule; } set { _inputRule = value; } }
        public FDPromptRule PromptRules { get { return _promptRules; } set { _promptRules = value; } }
        public FDDataType DataType { get { return _dataType; } set { _dataType = value; } }
        public string PromptText { get { return _promptText; } set { _promptText = value; } }

        // default escape for prompt text based on prompt rule
        public string PromptEscapes { get { return GetDefaultPromptEscape(); } }

        // escape and prompt text
        public string PromptFull { get { return PromptEscapes + _promptText; } }

        // min / max for value and/or string length
        public UInt32 Min { get { return _minNumber; } set { _minNumber = value; } }
        /// <summary>
        /// The Min and Max setters do not set the MIN_MAX attribute, so HasMinMax stays false
        /// unless SetMinMax is used or the attribute is set directly.
        /// </summary>
        public UInt32 Max { get { return _maxNumber; } set { _maxNumber = value; } }

        // list elements
        public string[] ListItems
        {
            get { return _listItems; }
            // Assigning here only stores the array; unlike SetListItems it leaves the input rule
            // unchanged, yet IsListEntry still becomes true for any non-null array.
            set
            {
                _listItems = value;
            }
        }
        public Byte ID { get { return _id; } set { _id = value; } }

        // helpers
        public bool IsTextEntry
        {
            get { return _dataType == FDDataType.STRING; }
        }

        public bool IsNumberEntry
        {
            // True only for numeric data types under the DEFAULT input rule; the LIST_2 rule set
            // by SetListItems makes this false even for a BYTE item.
            get { return _IsNumberEntry(_dataType, _inputRule); }
        }

        public bool IsListEntry
        {
            get
            {
                // Judged only by whether an array is present, even an empty one, not by the input
                // rule.
                return _listItems != null;
            }
        }

        /// <summary>
        /// Any set bit of the MIN_MAX flag makes this true.
        /// </summary>
        public bool HasMinMax { get { return (_commonAttributes & FDCommonAttribute.MIN_MAX) > 0; } }

        // helper to indicate this item is a conditional, not a 'question'
        public bool IsConditionalItem { get { return (_commonAttributes & FDCommonAttribute.CONDITIONAL) > 0; } }

        // helper for inverse of conditional
        public bool IsFieldItem { get { return !IsConditionalItem; } }

        public override string ToString()
        {
            return "Field Item: " + PromptText;
        }

        /// <summary>
        /// The setter clears the existing list and copies the given sequence into it, so the getter
        /// always returns the same list instance.
        /// </summary>
        public IEnumerable<byte> ElevatedListItems { get { return _elevatedListItems; } set { _elevatedListItems.Clear(); _elevatedListItems.AddRange(value); } }

        /// <summary>
        /// These three settings describe elevation by a numeric threshold rather than by list
        /// index; they are stored values only, and nothing in this class reads them.
        /// </summary>
        public bool ElevateBasedOnNumber { get; set; }
        public uint ElevateNumberCutoff { get; set; }
        public bool ElevateGreaterThan { get; set; }

        // constructor
        public FieldItemDef(FDDataType datatype)
        {
            // Starts with no attributes, the DEFAULT input rule, no prompt rules and an empty
            // prompt.
            _dataType = datatype;
            _inputRule = FDInputRule.DEFAULT;
            _commonAttributes = FDCommonAttribute.NONE;
            _promptRules = FDPromptRule.NONE;
            _promptText = "";
        }

        public void SetMinMax(uint min, uint max)
        {
            _minNumber = min;
            _maxNumber = max;
            _commonAttributes |= FDCommonAttribute.MIN_MAX;
        }

        public void SetListItems(string[] listItems)
        {
            _listItems = listItems;
            // Also switches the input rule to LIST_2, which GetInputType in the file writer
            // reports as "List" and which makes IsNumberEntry false.
            _inputRule = FDInputRule.LIST_2;
        }

        public void SetPromptText(string prompt)
        {
            _promptText = prompt;
            // ORs in the STR prompt flag and keeps any other prompt rule bits; the file writer
            // prints the prompt text only when STR is the sole bit set.
            _promptRules |= FDPromptRule.STR;
        }

        // attribute helpers
        public bool ForceReenter
        {
            // Each flag property from here on reads one attribute bit, and its setter sets or
            // clears only that bit, leaving the others as they were.
            get { return (_commonAttributes & FDCommonAttribute.FORCE) > 0; }
            set
            {
                if (value)
                {
                    _commonAttributes |= FDCommonAttribute.FORCE;
                }
                else
                {
                    _commonAttributes = _commonAttributes & ~FDCommonAttribute.FORCE;
                }
            }
        }

        public bool ForceReenterOnReset
        {
            get { return (_commonAttributes & FDCommonAttribute.FORCE_ON_RESET) > 0; }
            set
            {
                if (value)
                {
                    _commonAttributes |= FDCommonAttribute.FORCE_ON_RESET;
                }
                else
                {
                    _commonAttributes = _commonAttributes & ~FDCommonAttribute.FORCE_ON_RESET;
                }
            }
        }

        public bool Dynamic
        {
            get { return (_commonAttributes & FDCommonAttribute.DYNAMIC) > 0; }
            set
            {
                if (value)
                {
                    _commonAttributes |= FDCommonAttribute.DYNAMIC;
                }
                else
                {
                    _commonAttributes = _commonAttributes & ~FDCommonAttribute.DYNAMIC;
                }
            }
        }

        public bool ResetOnChange
        {
            get { return (_commonAttributes & FDCommonAttribute.RESET_ON_CHANGE) > 0; }
            set
            {
                if (value)
                {
                    _commonAttributes |= FDCommonAttribute.RESET_ON_CHANGE;
                }
                else
                {
                    _commonAttributes = _commonAttributes & ~FDCommonAttribute.RESET_ON_CHANGE;
                }
            }
        }

        public bool Hidden
        {
            get { return (_commonAttributes & FDCommonAttribute.HIDE_ITEM) > 0; }
            set
            {
                if (value)
                {
                    _commonAttributes |= FDCommonAttribute.HIDE_ITEM;
                }
                else
                {
                    _commonAttributes = _commonAttributes & ~FDCommonAttribute.HIDE_ITEM;
                }
            }
        }

        string GetDefaultPromptEscape()
        {
            // Both prefixes share the same first four characters; list entries get two more
            // characters appended.
            if (IsListEntry)
            {
                return new String(new Char[] { (Char)0xFB, (Char)0x00, (Char)0xF5, (Char)0x02, (Char)0xF4, (Char)0x02 });
            }
            else
            {
                return new String(new Char[] { (Char)0xFB, (Char)0x00, (Char)0xF5, (Char)0x02 });
            }
        }

        static bool _IsNumberEntry(FDDataType dataType, FDInputRule inputRule)
        {
            // Any non-default rule, such as list, date, time or position, rules out a plain number
            // entry before the data type is even checked.
            if (inputRule != FDInputRule.DEFAULT)
            {
                return false;
            }

            switch (dataType)
            {
                case FDDataType.BYTE:
                case FDDataType.U32:
                case FDDataType.S32:
                case FDDataType.UINTVAR:
                case FDDataType.SINTVAR:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

    }
}
