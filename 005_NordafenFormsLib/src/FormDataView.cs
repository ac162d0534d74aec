/*
 * Decodes a form report into read-only display items using the form definition. Create walks the
 * definition in order and takes only field items whose mask bit is set. It parses their bytes from
 * the report's field data with one shared cursor, so an item that misparses shifts every later
 * one; a failure is reported with the item's ID and prompt. The resulting items can be looked up
 * by ID or turned into CSV or multi-line text. A GPS item is also kept aside for the Latitude and
 * Longitude properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
    public class FormDataView
    {
        /// <summary>
        /// Set to the last GPS item parsed; null when the report has none.
        /// </summary>
        private GpsDataViewItem _gpsDataViewItem = null;

        public bool HasGps
        {
            get { return (_gpsDataViewItem != null); }
        }

        public double Latitude
        {
            // Returns 0.0 when there is no GPS item, so check HasGps first.
            get { return (_gpsDataViewItem != null) ? _gpsDataViewItem.Latitude : 0.0; }
        }

        public double Longitude
        {
            get { return (_gpsDataViewItem != null) ? _gpsDataViewItem.Longitude : 0.0; }
        }

        private List<IDataViewItem> _items = new List<IDataViewItem>();

        private FormDataView() { }

        public static FormDataView Create(FormReport report, FormDef def)
        {
            FormDataView fdv = new FormDataView();

            byte[] fieldMask = report.FieldMask;
            byte[] fieldData = report.FieldData;
            uint   fieldDataIx = 0;

            for( int i = 0; i < def.Items.Count; i++ )
            {
                // Conditional definitions and fields whose bit is clear contribute no bytes, so
                // skipping them keeps the cursor aligned.
                if(def.Items[i] is FieldItemDef == false || !IsVariableBitSet((byte)i, fieldMask, 0))
                {
                    continue;
                }

                FieldItemDef fid = def.Items[i] as FieldItemDef;

                try
                {
                    IDataViewItem item = ParseItem(fid, fieldData, ref fieldDataIx);
                    fdv._items.Add(item);

                    if(item is GpsDataViewItem)
                    {
                        fdv._gpsDataViewItem = item as GpsDataViewItem;
                    }
                }
                catch(Exception ex)
                {
                    // Wraps any parse failure, including an unsupported type, with the item's ID
                    // and prompt, and keeps the original as the inner exception.
                    throw new Exception(String.Format("Could not parse form item ID {0} (\"{1}\")", fid.ID, fid.PromptText), ex);
                }

            }

            return fdv;
        }

        /// <summary>
        /// Returns the first item with the ID, or null when none was parsed for it. GPS items are
        /// found here too, even though they are hidden from descriptions.
        /// </summary>
        public IDataViewItem GetItem(byte itemId)
        {
            return _items.FirstOrDefault( x => x.ID == itemId );
        }

        /// <summary>
        /// Reads one value starting at ix and leaves ix just past it. The layout is chosen by
        /// DataType, with BYTE further split by input rule.
        /// </summary>
        private static IDataViewItem ParseItem(FieldItemDef itemDef, byte[] data, ref uint ix)
        {
            uint dataSize = (uint)data.Length;

            switch( itemDef.DataType )
            {
                case FDDataType.STRING:
                {
                    byte sizeOfText = data[ix++];
                    // Checks that the text fits before reading it. With ix at 10 after the length
                    // byte, a length of 6 needs data.Length of at least 16.
                    if ((ix + sizeOfText) > data.Length)
                    {
                        throw new Exception("failed to parse text value");
                    }

                    string text = Conversions.ToString(data, (int)ix, sizeOfText);
                    ix += sizeOfText;

                    return new TextDataViewItem(itemDef, text);
                }
                case FDDataType.GPSPOS:
                {
                    uint pos = 0;
                    if (!SpriteParse.U32(ref pos, data, dataSize, ref ix))
                    {
                        throw new Exception("failed to parse latitude");
                    }
                    double latitude = SpriteConversions.Lat_Spr_2_Dbl(pos);

                    if (!SpriteParse.U32(ref pos, data, dataSize, ref ix))
                    {
                        throw new Exception("failed to parse longitude");
                    }
                    double longitude = SpriteConversions.Lon_Spr_2_Dbl(pos);

                    return new GpsDataViewItem(itemDef, latitude, longitude);
                }
                case FDDataType.BYTE:
                {
                    byte value = data[ix++];
                    // Under LIST_2 the byte becomes list text, and an index past the end of the
                    // list throws. Under DEFAULT the byte is kept as a number. Other rules break
                    // out to NotImplementedException.
                    switch(itemDef.InputRule)
                    {
                        case FDInputRule.LIST_2:
                        {
                            if(itemDef.ListItems == null || value >= itemDef.ListItems.Length)
                            {
                                throw new Exception("invalid list index");
                            }

                            return new ListDataViewItem(itemDef, value, itemDef.ListItems[value]);
                        }
                        case FDInputRule.DEFAULT:
                        {
                            return new NumericDataViewItem(itemDef, value);
                        }
                    }
                    break;
                }
                case FDDataType.U32:
                {
                    uint value = 0;
                    if (!SpriteParse.U32(ref value, data, dataSize, ref ix))
                    {
                        throw new Exception("failed to parse u32");
                    }

                    return new NumericDataViewItem(itemDef, value);
                }
                case FDDataType.UINTVAR:
                {
                    uint value = 0;
                    if (!SpriteParse.uintvar(ref value, data, dataSize, ref ix))
                    {
                        throw new Exception("failed to parse uintvar");
                    }

                    return new NumericDataViewItem(itemDef, value);
                }
                case FDDataType.LSTRING:
                {
                    // Layout is the value byte, a length byte, then the string.
                    byte numericValue = data[ix++];
                    byte sizeOfString = data[ix++];
                    string textValue = null;
                    if (!SpriteParse.opaqueN(ref textValue, (uint)sizeOfString, data, dataSize, ref ix))
                    {
                        throw new Exception("failed to parse byte + string");
                    }

                    return new ListDataViewItem(itemDef, numericValue, textValue);
                }
            }

            throw new NotImplementedException();
        }

        private static bool IsVariableBitSet(byte bitNumber, byte[] buffer, uint ix)
        {
            return ((buffer[ix + (bitNumber / 8)] >> (bitNumber % 8)) & 1) > 0;
        }

        /// <summary>
        /// Only items with Display true contribute, so GPS items never appear in the text forms.
        /// </summary>
        private List<string> GetStringParts()
        {
            List<string> parts =new List<string>();

            foreach( IDataViewItem item in _items.Where(x => x.Display) )
            {
                parts.Add(String.Format("{0}: {1}", item.Prompt, item.ValueString));
            }

            return parts;
        }

        public string ToCsvDescription()
        {
            string[] parts = GetStringParts().ToArray();
            for(int i = 0; i < parts.Length; i++)
            {
                // Commas become spaces so each part stays one CSV cell; "Name: Smith, J" becomes
                // "Name: Smith  J".
                parts[i] = parts[i].Replace(',', ' ');
            }
            return String.Join("; ", parts);
        }

        public string ToMultilineDescription()
        {
            // Uses CRLF line breaks, and returns an empty string when no item is displayable.
            return String.Join("\r\n", GetStringParts().ToArray());
        }
    }
}
