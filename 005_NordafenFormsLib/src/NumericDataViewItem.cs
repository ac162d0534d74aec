/*
 * Displays a decoded number, or a completion timestamp when its item uses NOW2.
 */
using System;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
    public class NumericDataViewItem : DataViewItemBase
    {
        private UInt32 _number;
        private bool _isDateTime;

        public UInt32 Number
        {
            get { return _number; }
        }

        public override string ValueString
        {
            get
            {
                // For NOW2 items the number is converted with Conversions.ToDateTime and shown as
                // "Completed on" plus the readable date; otherwise it is shown as plain decimal
                // digits.
                if(_isDateTime)
                {
                    return String.Format("Completed on {0}", DateTimeHelper.ToStringReadable(Conversions.ToDateTime(_number)));
                }
                return _number.ToString();
            }
        }

        public NumericDataViewItem(FieldItemDef itemDef, uint number) : base(itemDef)
        {
            _number = number;
            _isDateTime = ((itemDef.InputRule == FDInputRule.NOW2));
        }

    }
}
