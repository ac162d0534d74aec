/*
 * Holds the editable values of one dataset for a form definition and converts them to and from a
 * packed layout: a presence bit mask plus sequential field bytes. Create pairs each definition
 * item with a value holder and fills it from a FormReport when one is given. It walks that
 * report's field data with one shared cursor, so items must be decoded in definition order.
 * FormatFieldData reverses the process, rebuilding the mask and bytes plus a readable byte
 * breakdown, while DataDescription renders a numbered text list. Both walks skip items governed by
 * an absent conditional, and both throw if a field they would emit is not INITIALIZED.
 */
using System;
using System.Collections.Generic;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
    public class ExpandedDataset
    {
        private FormDef _formDef;
        /// <summary>
        /// Parallel to _formDef.Items: slot i holds the value for definition item i, conditionals
        /// included.
        /// </summary>
        private EcfItem[] _items;

        private uint _logID;
        private uint _previousLogID;
        private DateTime _completedTime;
        private DatasetFlags _flags;

        public FormDef FormDef
        {
            get { return _formDef; }
        }

        public EcfItem[] Items
        {
            get { return _items; }
        }

        public uint LogID
        {
            get { return _logID; }
        }

        public uint PreviousLogID
        {
            get { return _previousLogID; }
        }

        public DateTime CompletedTime
        {
            get { return _completedTime; }
        }

        public DatasetFlags Flags
        {
            get { return _flags; }
        }


        /// <summary>
        /// Instances come only from Create, which fills every field.
        /// </summary>
        private ExpandedDataset()
        {
        }

        /// <summary>
        /// Validates the report against the definition before copying anything, then builds one
        /// holder per definition item in the same order. With a null report the dataset starts
        /// empty: IDs and flags are zero, the completion time is now, and every field holder is
        /// uninitialized.
        /// </summary>
        public static ExpandedDataset Create(FormDef ff, FormReport fr)
        {
            ExpandedDataset eds = new ExpandedDataset();
            eds._formDef = ff;

            // A mismatch in form ID, revision or item count aborts with an exception. Mask bits
            // and field bytes are laid out by definition position, so they would otherwise be read
            // against the wrong items.
            if(fr != null)
            {
                if (fr.FormID != ff.ID)
                {
                    throw new Exception("Form ID does not match");
                }
                if(fr.FormRev != ff.Revision)
                {
                    throw new Exception("Form revision does not match");
                }
                if(fr.ItemCount != ff.Items.Count)
                {
                    throw new Exception("Item count does not match");
                }

                eds._logID = fr.LogID;
                eds._previousLogID = fr.PreviousLogID;
                eds._flags = fr.Flags;
                eds._completedTime = fr.CompletedTime;
            }
            else
            {
                eds._logID = 0;
                eds._previousLogID = 0;
                eds._flags = 0;
                // DateTime.Now is local time, and MarkAsComplete stamps the time the same way.
                eds._completedTime = DateTime.Now;
            }
            

            EcfItem[] itemsEcf = new EcfItem[ff.Items.Count];

            // Read cursor into fr.FieldData. It is passed by ref, so each present field starts
            // where the previous one ended; conditional items never advance it.
            uint fdIx = 0;

            for( int i = 0; i < ff.Items.Count; i++ )
            {
                IFormItemDef itemDef = ff.Items[i];

                if (itemDef.IsConditionalItem)
                {
                    itemsEcf[i] = CreateCondtionalEcfItem(itemDef as ConditionalItemDef);
                }
                else
                {
                    // The loop index is passed as the definition position, whose mask bit decides
                    // whether the field is present.
                    itemsEcf[i] = CreateFieldEcfItem(itemDef as FieldItemDef, fr, ref fdIx, (byte)i);
                }
            }

            eds._items = itemsEcf;
            return eds;
        }

        // mark as complete() jumps the form ahead to act like it had been completed
        public void MarkAsComplete()
        {
            // Random.Next() is nonnegative, so the new LogID is below 2^31. Next(2) returns 0 or
            // 1, so CreatedTimeValid is set about half the time and every other flag is cleared.
            _logID = (uint)_random.Next();
            _previousLogID = 0;
            _completedTime = DateTime.Now;
            _flags = (_random.Next(2) > 0) ? DatasetFlags.CreatedTimeValid : 0;
        }

        /// <summary>
        /// Packs the current values into the report layout. The mask gets one bit per definition
        /// item, set only for fields that are written. Field bytes are appended in definition order
        /// into a 1000-byte scratch buffer that is trimmed at the end. byteDescription holds the
        /// mask breakdown first, then each field's prompt and value as recorded by ByteBreakdown.
        /// </summary>
        public void FormatFieldData(out byte[] fieldMask, out byte[] fieldData, out string byteDescription)
        {
            // Rounds up to whole bytes: 9 items need (9 + 7) / 8 = 2 bytes, 16 need 2, and 17 need
            // 3.
            int maskSize = ((_formDef.Items.Count + 7) / 8);
            fieldMask = new byte[maskSize];
            byte[] data = new byte[1000];
            uint dataIx = 0;
            uint dataSize = (uint)data.Length;

            ByteBreakdown bd = new ByteBreakdown(0);

            for(byte i = 0; i < _items.Length; i++)
            {
                if (_items[i] is EcfConditional)
                {
                    EcfConditional conditional = _items[i] as EcfConditional;
                    if( !conditional.IsPresent )
                    {
                        // An absent conditional skips itself and the NumberOfItems items after it.
                        // At index 3 with NumberOfItems 2, i becomes 5 and the loop increment
                        // moves it to 6, so items 4 and 5 are neither written nor flagged. A
                        // present conditional skips only itself, and conditionals never get a mask
                        // bit.
                        i += (_formDef.Items[i] as ConditionalItemDef).NumberOfItems;
                    }

                    continue;
                }

                FieldItemDef itemDef = _formDef.Items[i] as FieldItemDef;

                // Two kinds of field are left out with their mask bits clear: list entries whose
                // list is empty, and hidden fields that were never initialized.
                if( (itemDef.IsListEntry && itemDef.ListItems.Length == 0) ||
                    (itemDef.Hidden && (byte)(_items[i].ItemState.Flags & FieldItemStateFlags.INITIALIZED) == 0) )
                {
                    continue;
                }

                // Any other field must be initialized; a field left unset aborts the whole format
                // with an exception rather than writing a default.
                if( (byte)(_items[i].ItemState.Flags & FieldItemStateFlags.INITIALIZED) == 0 )
                {
                    throw new Exception("dataset item state not initialized");
                }

                // The bit number is the definition position, matching how Create reads the mask
                // back.
                SetVariableBit(true, i, fieldMask, 0);

                if (_items[i] is EcfNumeric)
                {
                    uint value = (_items[i] as EcfNumeric).CurrentValue;
                    // The wire width follows the definition's DataType, not the holder type.
                    // UINTVAR uses the variable-length encoding, U32 the fixed one, and any other
                    // type throws.
                    switch(itemDef.DataType)
                    {
                        case FDDataType.UINTVAR:
                        {
                            if(!SpriteFormat.uintvar(ref value, data, dataSize, ref dataIx))
                            {
                                throw new Exception("uintvar format");
                            }
                            break;
                        }
                        case FDDataType.U32:
                        {
                            if(!SpriteFormat.U32(ref value, data, dataSize, ref dataIx))
                            {
                                throw new Exception("u32 format");
                            }
                            break;
                        }
                        default:
                        {
                            throw new NotImplementedException("cannot format data type");
                        }
                    }
                    // Called after the bytes are written, so it receives the offset just past this
                    // field.
                    bd.Add(dataIx, itemDef.PromptText, value);
                }
                else if (_items[i] is EcfNumericByte)
                {
                    byte value = (_items[i] as EcfNumericByte).CurrentValue;
                    // A single raw byte with no length prefix, which Create reads back as a
                    // NumericByte.
                    data[dataIx++] = value;
                    bd.Add(dataIx, itemDef.PromptText, value);
                }
                else if(_items[i] is EcfString)
                {
                    string value = (_items[i] as EcfString).SavedValue;
                    // The value gets a one-byte length prefix, so 255 characters is the most it
                    // can carry. A longer string throws before any of its bytes are written.
                    if(value.Length > 255)
                    {
                        throw new Exception("string too long");
                    }
                    data[dataIx++] = (byte)value.Length;
                    if(!SpriteFormat.opaqueN(value, data, dataSize, ref dataIx))
                    {
                        throw new Exception("opaque format");
                    }
                    bd.Add(dataIx, itemDef.PromptText, value);
                }
                else if(_items[i] is EcfByteAndString)
                {
                    EcfByteAndString ebys = _items[i] as EcfByteAndString;
                    // Layout is the byte, then a one-byte string length, then the string bytes.
                    // Create and FormDataView read LSTRING in the same order.
                    data[dataIx++] = ebys.SavedByte;
                    data[dataIx++] = (byte)ebys.SavedString.Length;
                    if(!SpriteFormat.opaqueN(ebys.SavedString, data, dataSize, ref dataIx))
                    {
                        throw new Exception("opaque format");
                    }
                    bd.Add(dataIx, itemDef.PromptText, String.Format("Item {0}, {1}", ebys.SavedByte, ebys.SavedString));
                }
                else
                {
                    // Any holder type without a branch here ends the format with this exception.
                    throw new Exception("invalid ecf type");
                }

            }

            byteDescription = bd.ToString(data);

            // A second breakdown covers only the mask bytes and is placed before the field
            // description, separated by a newline.
            bd = new ByteBreakdown(0);
            bd.Add((uint)fieldMask.Length, "Field Data Mask", "");
            byteDescription = bd.ToString(fieldMask) + "\n" + byteDescription;

            // Copies only the dataIx bytes actually written, for example 14 bytes out of the
            // 1000-byte scratch buffer.
            fieldData = new byte[dataIx];
            Array.Copy(data, 0, fieldData, 0, (int)dataIx);
        }

        /// <summary>
        /// Walks the items exactly as FormatFieldData does, with the same skips and the same
        /// uninitialized check, but produces one text line per written field instead of bytes.
        /// Numbering counts only emitted lines, so skipped items leave no gaps.
        /// </summary>
        public static string DataDescription(ExpandedDataset eds)
        {
            List<string> datas = new List<string>();
            int itemNumber = 1;
            for(byte i = 0; i < eds._items.Length; i++)
            {
                if (eds._items[i] is EcfConditional)
                {
                    EcfConditional conditional = eds._items[i] as EcfConditional;
                    if(!conditional.IsPresent)
                    {
                        i += (eds._formDef.Items[i] as ConditionalItemDef).NumberOfItems;
                    }

                    continue;
                }

                FieldItemDef itemDef = eds._formDef.Items[i] as FieldItemDef;

                if ((itemDef.IsListEntry && itemDef.ListItems.Length == 0) ||
                    (itemDef.Hidden && (byte)(eds._items[i].ItemState.Flags & FieldItemStateFlags.INITIALIZED) == 0))
                {
                    continue;
                }

                if ((byte)(eds._items[i].ItemState.Flags & FieldItemStateFlags.INITIALIZED) == 0)
                {
                    throw new Exception("dataset item state not initialized");
                }

                string valueString;

                if (eds._items[i] is EcfNumeric)
                {
                    valueString = (eds._items[i] as EcfNumeric).CurrentValue.ToString();
                }
                else if (eds._items[i] is EcfNumericByte)
                {
                    byte value = (eds._items[i] as EcfNumericByte).CurrentValue;
                    // For a NumericByte the stored byte is an index into the definition's list, so
                    // the list text is shown rather than the number.
                    valueString = itemDef.ListItems[value];
                }
                else if (eds._items[i] is EcfString)
                {
                    valueString = (eds._items[i] as EcfString).SavedValue;
                }
                else if (eds._items[i] is EcfByteAndString)
                {
                    valueString = (eds._items[i] as EcfByteAndString).SavedString;
                }
                else
                {
                    throw new Exception("invalid ecf type");
                }

                // Gives, for example, "[2] Colour: Red" for the second emitted field. With no
                // emitted fields the joined result is an empty string.
                datas.Add(String.Format("[{0}] {1}: {2}", itemNumber++, itemDef.PromptText, valueString));
            }

            return String.Join("\n", datas.ToArray());
        }

        /// <summary>
        /// Conditional holders carry no data of their own; they start with a zero mask and nothing
        /// is read for them from the report.
        /// </summary>
        private static EcfConditional CreateCondtionalEcfItem(ConditionalItemDef ci)
        {
            EcfConditional ec = new EcfConditional();
            ec.ItemState.Mask = 0;
            return ec;
        }

        /// <summary>
        /// Builds the holder that GetEcfType picks for this field. When the report's mask bit is
        /// set, it decodes the value starting at ix and advances ix past it. Otherwise the holder
        /// keeps zero or empty defaults and stays uninitialized. Every holder starts with a zero
        /// item mask and input column 0.
        /// </summary>
        private static EcfItem CreateFieldEcfItem(FieldItemDef fi, FormReport fr, ref uint ix, byte position)
        {
            bool isPresent = false;
            uint dataSize = 0;

            // Without a report every field is treated as absent.
            if (fr != null)
            {
                // Here the mask bit is tested by position in the definition, as FormDataView
                // and FormatFieldData do.
                isPresent = IsVariableBitSet(position, fr.FieldMask, 0);
                // Passed to the SpriteParse calls as the buffer size; the direct indexed reads
                // rely on the array's own bounds.
                dataSize = (uint)fr.FieldData.Length;
            }

            EcfType type = GetEcfType(fi);
            switch(type)
            {
                case EcfType.NumericByte:
                {
                    EcfNumericByte en = new EcfNumericByte();
                    byte value = 0;

                    if (isPresent)
                    {
                        value = fr.FieldData[ix++];
                        en.ItemState.Flags = FieldItemStateFlags.INITIALIZED;
                    }

                    en.ItemState.Mask = 0;
                    en.InputState.Column = 0;
                    en.SavedValue = value;
                    // Saved and current values start equal.
                    en.CurrentValue = value;
                    return en;
                }
                case EcfType.ByteAndString:
                {
                    EcfByteAndString ebs = new EcfByteAndString();
                    byte value = 0;
                    string text = "";

                    if (isPresent)
                    {
                        value = fr.FieldData[ix++];
                        // The length byte follows the selection byte and comes before the string
                        // bytes.
                        byte length = fr.FieldData[ix++];
                        if(!SpriteParse.opaqueN(ref text, length, fr.FieldData, dataSize, ref ix))
                        {
                            throw new Exception("string parse");
                        }
                        ebs.ItemState.Flags = FieldItemStateFlags.INITIALIZED;
                    }

                    ebs.ItemState.Mask = 0;
                    ebs.InputState.Column = 0;
                    ebs.SavedByte = value;
                    ebs.SavedString = text;
                    return ebs;
                }
                case EcfType.NumericU32:
                {
                    EcfNumeric en = new EcfNumeric();

                    uint value = 0;
                    if (isPresent)
                    {
                        // Only UINTVAR is decoded here; a present numeric field of any other
                        // DataType throws.
                        if(fi.DataType != FDDataType.UINTVAR)
                        {
                            throw new Exception("can only handle uintvar numerics");
                        }

                        if (!SpriteParse.uintvar(ref value, fr.FieldData, dataSize, ref ix))
                        {
                            throw new Exception("uintvar parse");
                        }

                        en.ItemState.Flags = FieldItemStateFlags.INITIALIZED;
                    }

                    en.ItemState.Mask = 0;
                    en.InputState.Column = 0;
                    en.SavedValue = value;
                    en.CurrentValue = value;

                    return en;
                }
                case EcfType.String:
                {
                    EcfString es = new EcfString();

                    string text = "";

                    if (isPresent)
                    {
                        // One length byte, then that many bytes of text.
                        byte sizeOfText = fr.FieldData[ix++];
                        if (!SpriteParse.opaqueN(ref text, sizeOfText, fr.FieldData, dataSize, ref ix))
                        {
                            throw new Exception("string parse");
                        }

                        es.ItemState.Flags = FieldItemStateFlags.INITIALIZED;
                    }

                    es.ItemState.Mask = 0;
                    es.InputState.Column = 0;
                    es.SavedValue = text;
                    // The edit limit is the definition's Max when it has a range. Otherwise it is
                    // 255, the most a one-byte length prefix allows.
                    es.SavedValueMax = (byte)(fi.HasMinMax ? fi.Max : 255);

                    return es;
                }
                case EcfType.Pos:
                {
                    EcfPos ep = new EcfPos();

                    uint value = 0;

                    if (isPresent)
                    {
                        // Latitude comes first, then longitude, each a fixed U32. The same value
                        // variable is reused, so latitude is stored before the second read
                        // overwrites it.
                        if (!SpriteParse.U32(ref value, fr.FieldData, dataSize, ref ix))
                        {
                            throw new Exception("latitude parse");
                        }

                        ep.Latitude = value;

                        if (!SpriteParse.U32(ref value, fr.FieldData, dataSize, ref ix))
                        {
                            throw new Exception("longitude parse");
                        }

                        ep.Longitude = value;

                        ep.ItemState.Flags = FieldItemStateFlags.INITIALIZED;
                    }

                    ep.ItemState.Mask = 0;
                    ep.InputState.Column = 0;

                    return ep;
                }
            }

            throw new NotImplementedException("cant handle ecf input type");
        }

        /// <summary>
        /// Bits count from the least significant bit of each byte, starting at buffer[ix]. For
        /// example, bit 10 is byte 1, shift 2, which is mask 0x04.
        /// </summary>
        private static bool IsVariableBitSet(byte bitNumber, byte[] buffer, uint ix)
        {
            return (((buffer[ix + (bitNumber / 8)] >> (bitNumber % 8)) & 1) > 0);
        }

        /// <summary>
        /// Uses the same layout as IsVariableBitSet and touches only the one bit. For example, bit
        /// 9 with ix 0 ORs 0x02 into buffer[1].
        /// </summary>
        private static void SetVariableBit(bool value, byte bitNumber, byte[] buffer, uint ix)
        {
            ix += (uint)(bitNumber / 8);
            byte mask = (byte)(1 << (bitNumber % 8));
            if( value )
            {
                buffer[ix] |= mask;
            }
            else
            {
                buffer[ix] &= (byte)~(mask);
            }
        }

        /// <summary>
        /// Chooses the holder type, and a nonzero input rule takes precedence over the data type.
        /// Under LIST_2, BYTE maps to NumericByte and LSTRING to ByteAndString; POS maps to Pos and
        /// NOW2 to NumericU32. Every other nonzero rule throws, including the COND group from 128
        /// up. With the DEFAULT rule, BYTE, U32 and UINTVAR become NumericU32 and STRING becomes
        /// String; other types throw.
        /// </summary>
        private static EcfType GetEcfType(FieldItemDef fi)
        {
            if((byte)fi.InputRule > 0 )
            {
                switch( fi.InputRule )
                {
                    case FDInputRule.LIST_2:
                    {
                        switch(fi.DataType)
                        {
                            case FDDataType.BYTE:
                                return EcfType.NumericByte;
                            case FDDataType.LSTRING:
                                return EcfType.ByteAndString;
                        }
                        // A LIST_2 item of any other data type falls out here to the input-rule
                        // exception.
                        break;
                    }
                    case FDInputRule.POS:
                    {
                        return EcfType.Pos;
                    }
                    case FDInputRule.NOW2:
                    {
                        return EcfType.NumericU32;
                    }
                }
                throw new NotImplementedException("input rule");
            }
            else
            {
                switch(fi.DataType)
                {
                    case FDDataType.BYTE:
                        return EcfType.NumericU32;
                    case FDDataType.STRING:
                        return EcfType.String;
                    case FDDataType.U32:
                    case FDDataType.UINTVAR:
                        return EcfType.NumericU32;
                }
                throw new NotImplementedException("data type");
            }
        }

        /// <summary>
        /// One generator shared by all instances and used only by MarkAsComplete.
        /// </summary>
        private static Random _random = new Random();

    }
}
