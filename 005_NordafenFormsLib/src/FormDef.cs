/*
 * Serializes a form definition to a byte record and parses it back, plus a separate metadata
 * record that carries per-field elevation settings. Format writes a fixed header (id, revision,
 * packed date, length-prefixed title with its escape prefix, attributes, timeout, conditional
 * count, item count), then each item, then a CRC-32 over the buffer from index 0 to the end of the
 * items. Parse reads the same sequence, rebuilds the items, checks the CRC and hands the items to
 * SetItems. For each item, a parameter mask derived from its attribute, input-rule and prompt-rule
 * bytes decides which optional sections follow, so the writer and reader must derive it the same
 * way. Metadata entries refer to items by list index, so ParseMetaData needs Items already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Nordafen.Common;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
    /// <summary>
    /// Holds one form's header values and item list; the static Format and Parse methods move it to
    /// and from the wire record, and the instance metadata methods write or read elevation settings
    /// on its field items.
    /// </summary>
    public class FormDef
    {
        private byte _id;
        private byte _revision;
        private string _title;
        /// <summary>
        /// Stays null until SetItems runs, and Format, FormatMetaData and ParseMetaData all
        /// dereference it.
        /// </summary>
        private List<IFormItemDef> _items;
        /// <summary>
        /// Only the date part is kept; it travels packed into four bytes by DateToUInt.
        /// </summary>
        private DateTime _dateCreated;
        private FDFormAttribute _attributes;
        /// <summary>
        /// Has no public accessor; it starts at 0 in the constructor and only Parse changes it, so
        /// Format writes back whatever the last parse read.
        /// </summary>
        private byte _timeout;
        /// <summary>
        /// Written in the header as the number of conditional items; SetItems recomputes it from
        /// the list, so a value read by Parse is replaced once the items are set.
        /// </summary>
        private byte _nConditionals;

        public byte ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public byte Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string TitleWithEscapes
        {
			// Parse strips escape codes through SeperateEscapes, so a parsed form keeps only the
			// plain text in Title and regains this prefix on the next Format.
			get { return GetDefaulTitleEscape() + _title; }
        }

        public byte NConditionals
        {
            get { return _nConditionals; }
            set { _nConditionals = value; }
        }

        public DateTime CreatedTime
        {
            // Read-only: the local date at construction, or the date read by Parse.
            get { return _dateCreated; }
        }

        public List<IFormItemDef> Items
        {
            get { return _items; }
        }

        public FDFormAttribute Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        public FormDef()
        {
            // .Date drops the time of day, matching DateToUInt, which packs only year, month and
            // day.
            _dateCreated = DateTime.Now.Date;
            _title = "";
            _attributes = FDFormAttribute.NONE;
            _timeout = 0;
        }

        public void SetItems(List<IFormItemDef> items)
        {
            _items = items;
            // Stores the list by reference and recounts conditionals; the byte cast keeps only the
            // low 8 bits, so more than 255 conditional items wrap around.
            _nConditionals = (byte)_items.Count(item => item.IsConditionalItem);
        }

        /// <summary>
        /// Scratch space for both byte-array wrappers, which lock on it; a record longer than 5000
        /// bytes makes the writers throw.
        /// </summary>
        private static byte[] _sharedBuffer = new byte[5000];

        /// <summary>
        /// Writes the record starting at ix_p and advances ix_p past it only after every step
        /// succeeds; the local ix means a throw leaves ix_p unchanged, though the buffer may
        /// already hold partial bytes.
        /// </summary>
        public static void Format(FormDef ff, Byte[] buffer, ref UInt32 ix_p)
        {
            UInt32 ix = ix_p;
            UInt32 len = (UInt32)buffer.Length;

            if (false == SpriteFormat.U8(ref ff._id, buffer, len, ref ix))
            {
                throw new Exception("form id");
            }

            if (false == SpriteFormat.U8(ref ff._revision, buffer, len, ref ix))
            {
                throw new Exception("form revision");
            }

            // Example of the packing: year 1, month 2, day 3 gives ((1*16)+2)*32+3 = 579.
            UInt32 dt = DateToUInt(ff._dateCreated);

            if (false == SpriteFormat.U32(ref dt, buffer, len, ref ix))
            {
                throw new Exception("date");
            }

            // The length byte counts the escaped title, prefix included, so that length must stay
            // within 0 to 255 to fit the cast.
            Byte b = (Byte)ff.TitleWithEscapes.Length;

            if (false == SpriteFormat.U8(ref b, buffer, len, ref ix))
            {
                throw new Exception("title length");
            }

            if (false == SpriteFormat.opaqueN(ff.TitleWithEscapes, buffer, len, ref ix))
            {
                throw new Exception("title");
            }

            UInt16 attr = (UInt16)ff._attributes;

            if (false == SpriteFormat.U16(ref attr, buffer, len, ref ix))
            {
                throw new Exception("attributes");
            }

            if (false == SpriteFormat.U8(ref ff._timeout, buffer, len, ref ix))
            {
                throw new Exception("timeout");
            }

            if (false == SpriteFormat.U8(ref ff._nConditionals, buffer, len, ref ix))
            {
                throw new Exception("bit field length");
            }

            // Item count is one byte, so the list must hold at most 255 items; Parse reads exactly
            // this many back.
            b = (Byte)ff.Items.Count;

            if (false == SpriteFormat.U8(ref b, buffer, len, ref ix))
            {
                throw new Exception("item count");
            }

            // Format the items

            foreach (IFormItemDef item in ff.Items)
            {
                // The writer picks the layout by type, but Parse tests bit 0x04 of each item's
                // second byte, so a ConditionalItemDef must have that bit in its common attributes
                // and a FieldItemDef must not.
                if (item is FieldItemDef)
                {
                    FormatFieldItem(item as FieldItemDef, buffer, len, ref ix);
                }
                else if (item is ConditionalItemDef)
                {
                    FormatConditionalItem(item as ConditionalItemDef, buffer, len, ref ix);
                }
                else
                {
                    throw new Exception("could not format unknown item type");
                }
            }

            // The CRC runs from buffer index 0, not from ix_p, so when the form is written after
            // other data those earlier bytes are covered too and Parse must find them at the same
            // offsets.
            UInt32 crc = Crc32.ManyBytes(buffer, 0, (int)ix, 0x0);

            // Four CRC bytes follow the items; Parse reads them back with the matching
            // NetworkBitConverter.ToUInt32.
            byte[] crcbytes = NetworkBitConverter.GetBytes(crc);

            crcbytes.CopyTo(buffer, (int)ix);

            ix += 4;

            ix_p = ix;
        }

        public static Byte[] Format(FormDef ff)
        {
            // The lock serializes every caller of both wrappers on the shared buffer; only the i
            // bytes actually written are copied out, so the returned array is exactly one record.
            lock (_sharedBuffer)
            {
                UInt32 i = 0;

                Format(ff, _sharedBuffer, ref i);

                byte[] ret = new byte[i];

                Array.Copy(_sharedBuffer, 0, ret, 0, ret.Length);

                return ret;
            }
        }

        private static void FormatFieldItem(FieldItemDef item, Byte[] buffer, UInt32 max_len, ref UInt32 ix)
        {
            UInt32 at_start = ix;

            // Common attributes go high byte first, matching the shift-and-add in ParseFieldItem.
            UInt16 common = (UInt16)item.CommonAttributes;
            buffer[ix++] = (byte)(common >> 8);
            buffer[ix++] = (byte)(common & 0xFF);

            // The three rule bytes are always written; together with the attributes they drive
            // GetParamMask below.
            buffer[ix++] = (Byte)item.DataType;
            buffer[ix++] = (Byte)item.InputRule;
            buffer[ix++] = (Byte)item.PromptRules;

            // Sections follow in a fixed order (min/max, list strings, prompt) and ParseFieldItem
            // tests the mask bits in the same order, so both sides must change together.
            FDParamMask parammask = GetParamMask(item);

            // Selected by common attribute bit 0x10; Min and Max go as variable-length unsigned
            // ints.
            if (0 < (parammask & FDParamMask.MIN_MAX))
            {
                UInt32 u;

                u = item.Min;

                if (false == SpriteFormat.uintvar(ref u, buffer, max_len, ref ix))
                {
                    throw new Exception("min");
                }

                u = item.Max;

                if (false == SpriteFormat.uintvar(ref u, buffer, max_len, ref ix))
                {
                    throw new Exception("max");
                }
            }

            // Sections with no encoding here throw NotImplementedException; ParseFieldItem throws
            // for the same bits, so such items cannot round-trip.
            if (0 < (parammask & FDParamMask.SCALED))
            {
                throw new NotImplementedException("scaled");
            }

            if (0 < (parammask & FDParamMask.LIST_UINTVAR))
            {
                throw new NotImplementedException("list uintvar");
            }

            // Selected by input rules LIST_2, LIST_3 and WORD: a count byte, then each choice as a
            // length byte and its text, e.g. {"Yes","No"} gives 2, then 3 and "Yes", then 2 and
            // "No".
            if (0 < (parammask & FDParamMask.LIST_STRING))
            {
                // The count and each string length must each fit in one byte, and are checked
                // before anything is written for them.
                if (255 < item.ListItems.Length)
                {
                    throw new Exception("too many items");
                }

                buffer[ix++] = (Byte)item.ListItems.Length;

                foreach (String s in item.ListItems)
                {
                    if (255 < s.Length)
                    {
                        throw new Exception("string too long");
                    }

                    buffer[ix++] = (Byte)s.Length; // len

                    if (false == SpriteFormat.opaqueN(s, buffer, max_len, ref ix))
                    {
                        throw new Exception("choice");
                    }
                }
            }

            if (0 < (parammask & FDParamMask.CLIST_STRING))
            {
                throw new NotImplementedException("clist string");
            }

            if (0 < (parammask & FDParamMask.ITEM_ID))
            {
                throw new NotImplementedException("item id");
            }

            if (0 < (parammask & FDParamMask.ITEM_LIST))
            {
                throw new NotImplementedException("item list");
            }

            // Selected by prompt rule bit 0x02; the length byte is PromptFull's length cast to a
            // byte.
            if (0 < (parammask & FDParamMask.PROMPT_STRING))
            {
                Byte len = (Byte)item.PromptFull.Length;

                if (false == SpriteFormat.U8(ref len, buffer, max_len, ref ix))
                {
                    throw new Exception("prompt length");
                }

                if (false == SpriteFormat.opaqueN(item.PromptFull, buffer, max_len, ref ix))
                {
                    throw new Exception("prompt");
                }
            }

            String str = Conversions.ToHexString(buffer, (int)at_start, (int)(ix - at_start), false);
        }

        /// <summary>
        /// Conditional items carry no data-type or prompt-rule bytes: two attribute bytes, the
        /// input rule, then the condition parameters.
        /// </summary>
        private static void FormatConditionalItem(ConditionalItemDef item, Byte[] buffer, UInt32 max_len, ref UInt32 ix)
        {
            UInt16 common = (UInt16)item.CommonAttributes;
            UInt32 u;

            buffer[ix++] = (byte)(common >> 8);
            buffer[ix++] = (byte)(common & 0xFF);

            buffer[ix++] = (Byte)item.InputRule;

            FDParamMask parammask = GetParamMask(item);

            // Input rule COND writes item count, field id and MinValue; COND_MIN_MAX also writes
            // MaxValue. Any other rule throws, because no conditional layout exists for it.
            if (0 < (parammask & (FDParamMask.COND | FDParamMask.COND_MIN_MAX)))
            {
                buffer[ix++] = (Byte)item.NumberOfItems;
                buffer[ix++] = (Byte)item.ConditionalFieldID;

                u = item.MinValue;

                if (false == SpriteFormat.uintvar(ref u, buffer, max_len, ref ix))
                {
                    throw new Exception();
                }

                if (0 < (parammask & FDParamMask.COND_MIN_MAX))
                {
                    u = item.MaxValue;

                    if (false == (SpriteFormat.uintvar(ref u, buffer, max_len, ref ix)))
                    {
                        throw new Exception();
                    }
                }
            }
            else
            {
                throw new Exception("invalid conditional item");
            }
        }

        /// <summary>
        /// Reads one record starting at ix_p into a new FormDef; ix_p advances only after the CRC
        /// matches, so a throw leaves it at the record start.
        /// </summary>
        public static FormDef Parse(Byte[] buffer, ref UInt32 ix_p)
        {
            UInt32 max_len = (UInt32)buffer.Length;
            UInt32 ix = ix_p;

            UInt32 dt = 0;
            Byte title_len = 0;
            UInt16 attr = 0;
            Byte nItems = 0;
            FormDef retForm = new FormDef();

            if (false == SpriteParse.U8(ref retForm._id, buffer, max_len, ref ix))
            {
                throw new Exception("form id");
            }

            if (false == SpriteParse.U8(ref retForm._revision, buffer, max_len, ref ix))
            {
                throw new Exception("revision");
            }

            if (false == SpriteParse.U32(ref dt, buffer, max_len, ref ix))
            {
                throw new Exception("date");
            }

            // UIntToDate reverses the packing; a zero or out-of-range month or day makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            retForm._dateCreated = UIntToDate(dt);

            if (false == SpriteParse.U8(ref title_len, buffer, max_len, ref ix))
            {
                throw new Exception("title length");
            }

            int title_start;

            // SeperateEscapes returns only the plain text; ix still moves by the full title_len,
            // escapes included, so the next field is found whatever was stripped.
            retForm._title = SeperateEscapes(buffer, (int)ix, title_len, out title_start);

            ix += title_len;

            if (false == SpriteParse.U16(ref attr, buffer, max_len, ref ix))
            {
                throw new Exception("attributes");
            }

            retForm._attributes = (FDFormAttribute)attr;

            if (false == SpriteParse.U8(ref retForm._timeout, buffer, max_len, ref ix))
            {
                throw new Exception("timeout");
            }

            // Overwritten by SetItems at the end with the count of conditional items actually
            // parsed.
            if (false == SpriteParse.U8(ref retForm._nConditionals, buffer, max_len, ref ix))
            {
                throw new Exception("number of conditionals");
            }

            if (false == SpriteParse.U8(ref nItems, buffer, max_len, ref ix))
            {
                throw new Exception("item counnt");
            }

            List<IFormItemDef> items = new List<IFormItemDef>();

            for (int i = 0; i < nItems; i++)
            {
                // Bit 0x04 of the low common-attribute byte (the item's second byte) marks a
                // conditional item; this peeks without moving ix, and the chosen parser then reads
                // the attribute bytes itself.
                if (0 < (buffer[ix + 1] & 0x04))
                {
                    items.Add(ParseConitionalItem(buffer, max_len, ref ix));
                }
                else
                {
                    items.Add(ParseFieldItem(buffer, max_len, ref ix));
                }

                // IDs come from list position, 0 upward; metadata entries refer to items by this
                // index.
                items[i].ID = (Byte)i;
            }

            // Recomputes the CRC from buffer index 0 to the end of the items and compares it with
            // the four bytes that follow, as Format wrote them.
            UInt32 crc = Crc32.ManyBytes(buffer, 0, (int)ix, 0x00);
            UInt32 actual_crc = NetworkBitConverter.ToUInt32(buffer, (int)ix);

            ix += 4;

            if (actual_crc != crc)
            {
                throw new Exception("invalid CRC");
            }

            retForm.SetItems(items);

            ix_p = ix;

            return retForm;
        }

        /// <summary>
        /// Reads the five fixed bytes, derives the same mask FormatFieldItem used, then reads the
        /// optional sections in the same order.
        /// </summary>
        private static FieldItemDef ParseFieldItem(Byte[] buffer, UInt32 max_len, ref UInt32 ix)
        {
            Byte len = 0;
            Byte count;
            UInt16 ushrt = 0;
            FieldItemDef f = new FieldItemDef(FDDataType.NULL);

            // Rebuilds the big-endian attribute word: first byte shifted left 8 plus the second,
            // e.g. 0x01, 0x14 gives 0x0114.
            ushrt = buffer[ix++];
            ushrt <<= 8;
            ushrt += buffer[ix++];
            f.CommonAttributes = (FDCommonAttribute)ushrt;
            f.DataType = (FDDataType)buffer[ix++];
            f.InputRule = (FDInputRule)buffer[ix++];
            f.PromptRules = (FDPromptRule)buffer[ix++];

            FDParamMask parammask = GetParamMask(f);

            if (0 < (parammask & FDParamMask.MIN_MAX))
            {
                UInt32 min = 0;
                UInt32 max = 0;

                if (false == SpriteParse.uintvar(ref min, buffer, max_len, ref ix))
                {
                    throw new Exception("min");
                }

                if (false == SpriteParse.uintvar(ref max, buffer, max_len, ref ix))
                {
                    throw new Exception("max");
                }

                f.SetMinMax(min, max);
            }

            if (0 < (parammask & FDParamMask.SCALED))
            {
                throw new NotImplementedException("scaled");
            }

            if (0 < (parammask & FDParamMask.LIST_UINTVAR))
            {
                throw new NotImplementedException("list uintvar");
            }

            if (0 < (parammask & FDParamMask.LIST_STRING))
            {
                count = buffer[ix++];

                // A zero count yields an empty array and no strings are read.
                string[] strings = new string[count];

                for (int i = 0; i < strings.Length; i++)
                {
                    len = buffer[ix++];

                    // Each choice has its own length byte, and opaqueN reads that many bytes into
                    // strings[i].
                    if (false == SpriteParse.opaqueN(ref strings[i], len, buffer, max_len, ref ix))
                    {
                        throw new Exception("choice");
                    }
                }

                f.SetListItems(strings);
            }

            if (0 < (parammask & FDParamMask.CLIST_STRING))
            {
                throw new NotImplementedException("clist string");
            }

            if (0 < (parammask & FDParamMask.ITEM_ID))
            {
                throw new NotImplementedException("item id");
            }

            if (0 < (parammask & FDParamMask.ITEM_LIST))
            {
                throw new NotImplementedException("item list");
            }

            if (0 < (parammask & FDParamMask.PROMPT_STRING))
            {
                len = buffer[ix++];

                int textStart;
                // The prompt is stored with escape codes stripped; ix then moves by the raw
                // length, escapes included.
                String str = FormDef.SeperateEscapes(buffer, (int)ix, len, out textStart);

                f.SetPromptText(str);

                ix += len;
            }

            return f;
        }

        /// <summary>
        /// Reads two attribute bytes, the input rule, then the condition block, in the order
        /// FormatConditionalItem wrote them.
        /// </summary>
        private static ConditionalItemDef ParseConitionalItem(Byte[] buffer, UInt32 max_len, ref UInt32 ix)
        {
            UInt32 u = 0;
            UInt16 ushrt = 0;
            ConditionalItemDef f = new ConditionalItemDef();

            ushrt = buffer[ix++];
            ushrt <<= 8;
            ushrt += buffer[ix++];
            f.CommonAttributes = (FDCommonAttribute)ushrt;

            f.InputRule = (FDInputRule)buffer[ix++];

            FDParamMask parammask = GetParamMask(f);

            if (0 < (parammask & (FDParamMask.COND | FDParamMask.COND_MIN_MAX)))
            {
                f.NumberOfItems = buffer[ix++];
                f.ConditionalFieldID = buffer[ix++];

                if (false == SpriteParse.uintvar(ref u, buffer, max_len, ref ix))
                {
                    throw new Exception();
                }

                f.MinValue = u;

                if (0 < (parammask & FDParamMask.COND_MIN_MAX))
                {
                    if (false == SpriteParse.uintvar(ref u, buffer, max_len, ref ix))
                    {
                        throw new Exception();
                    }

                    f.MaxValue = u;
                }
                else
                {
                    // With plain COND only one value is on the wire, so MaxValue equals MinValue,
                    // e.g. a minimum of 5 gives the range 5 to 5.
                    f.MaxValue = u;
                }
            }
            else
            {
                throw new Exception("invalid conditional item");
            }

            return f;
        }

        /// <summary>
        /// Writes the metadata record at ix_p; the two-byte total length and the one-byte entry
        /// count are reserved first and filled in afterwards, since neither is known until every
        /// field item has been tried.
        /// </summary>
        public void FormatMetaData(Byte[] buffer, ref UInt32 ix_p)
        {
            UInt32 ix = ix_p;
            UInt32 max_len = (UInt32)buffer.Length;

            // reserve space for form length

            UInt32 len_ix = ix;
            // Skipped, not written; the U16 below fills it once the total is known.
            ix += 2;

            // reserve space for flags

            if (false == SpriteFormat.U32(0, buffer, max_len, ref ix))
            {
                throw new Exception("flags");
            }

            // skip nHeaderInfo

            if (false == SpriteFormat.U8(0, buffer, max_len, ref ix))
            {
                throw new Exception("# header infos");
            }

            // Placeholder for the number of field items that produced an entry.
            UInt32 n_ix = ix;
            ix++;

            Byte count = 0;

            // Conditional items are skipped; a field item adds an entry only when it has at least
            // one token.
            foreach (IFormItemDef f in Items)
            {
                if (f is FieldItemDef)
                {
                    if (FormatFieldItemMetaData(f as FieldItemDef, buffer, max_len, ref ix))
                    {
                        count++;
                    }
                }
            }

            // The total is ix - ix_p, which includes the two length bytes themselves; len_ix is a
            // separate index, so writing through it leaves ix alone.
            if (false == SpriteFormat.U16((UInt16)(ix - ix_p), buffer, max_len, ref len_ix))
            {
                throw new Exception("total length");
            }

            if (false == SpriteFormat.U8(count, buffer, max_len, ref n_ix))
            {
                throw new Exception("# items");
            }

            ix_p = ix;
        }

        public Byte[] FormatMetaData()
        {
            // Same shared-buffer pattern as Format(FormDef): serialized by the lock and trimmed to
            // the bytes written.
            lock (_sharedBuffer)
            {
                UInt32 i = 0;

                FormatMetaData(_sharedBuffer, ref i);

                byte[] ret = new byte[i];

                Array.Copy(_sharedBuffer, 0, ret, 0, ret.Length);

                return ret;
            }
        }

        /// <summary>
        /// Writes an entry of item ID, token count and tokens, each token being a type byte, a
        /// two-byte length and its data. It returns true and advances ix_p only when a token was
        /// written; otherwise ix_p stays put, so the bytes just written are overwritten by the next
        /// entry or fall past the record's end.
        /// </summary>
        private bool FormatFieldItemMetaData(FieldItemDef item, Byte[] buffer, UInt32 max_len, ref UInt32 ix_p)
        {
            UInt32 mi = ix_p;

            Byte token_count = 0;

            // id
            buffer[mi++] = (Byte)(item.ID);

            // skip 1 byte for # ftoken entries
            UInt32 count_ix = mi;
            mi++;

            // The token data is the elevated bytes themselves, so the length field equals their
            // count, e.g. {1, 4} gives length 2 then bytes 1 and 4.
            if (item.ElevatedListItems.Any())
            {
                buffer[mi++] = (Byte)(FDItemToken.ElevatedListItems);

                UInt16 count = (UInt16)item.ElevatedListItems.Count();
                SpriteFormat.U16(count, buffer, max_len, ref mi);

                foreach (Byte b in item.ElevatedListItems)
                {
                    buffer[mi++] = b;
                }

                token_count++;
            }

            if (item.ElevateBasedOnNumber)
            {
                buffer[mi++] = (Byte)(FDItemToken.ElevateBasedOnNumber);

                // Five bytes of token data: one flag byte and the four-byte cutoff.
                UInt16 i = (UInt16)(1 + 4);

                SpriteFormat.U16(i, buffer, max_len, ref mi);

                // The flag byte is 1 when ElevateGreaterThan is set, else 0;
                // ParseFieldItemMetaData treats any non-zero byte as true.
                buffer[mi++] = (Byte)(item.ElevateGreaterThan ? 0x01 : 0x00);
                SpriteFormat.U32(item.ElevateNumberCutoff, buffer, max_len, ref mi);

                token_count++;
            }

            bool ret = false;

            if (0 < token_count)
            {
                // Back-fills the placeholder reserved after the ID with the number of tokens
                // written.
                buffer[count_ix] = token_count;

                ix_p = mi;

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Applies a metadata record to the existing items, so Items must already hold the parsed
        /// form. Header-info entries are skipped by their declared length, and each item entry
        /// updates its item in place.
        /// </summary>
        public void ParseMetaData(Byte[] buffer, ref UInt32 ix_p)
        {
            UInt32 ix = ix_p;
            UInt32 max_len = (UInt32)buffer.Length;

            UInt32 flags = 0;
            UInt16 len = 0;
            UInt16 form_len = 0;

            Byte token = 0;
            Byte metaHdrCt = 0;
            Byte item_count = 0;

            // The total length and flags are read only to move past them; nothing below uses their
            // values.
            if (false == SpriteParse.U16(ref form_len, buffer, max_len, ref ix))
            {
                throw new Exception("total length");
            }

            if (false == SpriteParse.U32(ref flags, buffer, max_len, ref ix))
            {
                throw new Exception("flags");
            }

            if (false == SpriteParse.U8(ref metaHdrCt, buffer, max_len, ref ix))
            {
                throw new Exception("# header info");
            }

            for (Byte j = 0; j < metaHdrCt; j++)
            {
                if (false == SpriteParse.U8(ref token, buffer, max_len, ref ix))
                {
                    throw new Exception("header token");
                }

                if (false == SpriteParse.U16(ref len, buffer, max_len, ref ix))
                {
                    throw new Exception("header info len");
                }

                // Skips the header data without interpreting its token.
                ix += len;
            }

            if (false == SpriteParse.U8(ref item_count, buffer, max_len, ref ix))
            {
                throw new Exception("# items");
            }

            for (Byte m = 0; m < item_count; m++)
            {
                ParseFieldItemMetaData(buffer, max_len, ref ix);
            }

            ix_p = ix;
        }

        /// <summary>
        /// Finds the target item by ID, which is its index in Items as assigned by Parse, then
        /// applies each token to it.
        /// </summary>
        private void ParseFieldItemMetaData(Byte[] buffer, UInt32 max_len, ref UInt32 ix_p)
        {
            UInt32 ix = ix_p;

            Byte id = 0;
            Byte ftoken_count = 0;
            Byte ftoken = 0;
            UInt16 ftoken_len = 0;

            if (false == SpriteParse.U8(ref id, buffer, max_len, ref ix))
            {
                throw new Exception("item id");
            }

            // IDs at or beyond the item count are rejected before indexing.
            if (id >= Items.Count)
            {
                throw new Exception("invalid item ID");
            }

            FieldItemDef f = Items[id] as FieldItemDef;

            if (false == SpriteParse.U8(ref ftoken_count, buffer, max_len, ref ix))
            {
                throw new Exception("# item tokens");
            }

            for (Byte i = 0; i < ftoken_count; i++)
            {
                if (false == SpriteParse.U8(ref ftoken, buffer, max_len, ref ix))
                {
                    throw new Exception("item token");
                }

                if (false == SpriteParse.U16(ref ftoken_len, buffer, max_len, ref ix))
                {
                    throw new Exception("token len");
                }

                // Each token's end comes from its declared length, and ix is reset to it after the
                // switch, so unknown token types are skipped and a token whose data length differs
                // from what was read still leaves the parser on the next token.
                UInt32 ftoken_end = (UInt32)(ix + ftoken_len);

                switch ((FDItemToken)ftoken)
                {
                    case FDItemToken.ElevatedListItems:
                        List<Byte> items = new List<Byte>();

                        // Every byte up to the token's end is one elevated list entry.
                        while (ix < ftoken_end)
                        {
                            items.Add(buffer[ix++]);
                        }

                        f.ElevatedListItems = items;
                        break;

                    case FDItemToken.ElevateBasedOnNumber:
                        f.ElevateBasedOnNumber = true;
                        // Any non-zero flag byte means true.
                        f.ElevateGreaterThan = (0 < buffer[ix++]);

                        UInt32 tmp = 0;

                        SpriteParse.U32(ref tmp, buffer, max_len, ref ix);

                        f.ElevateNumberCutoff = tmp;
                        break;
                }

                ix = ftoken_end;
            }

            ix_p = ix;
        }

        /// <summary>
        /// Returns the fixed escape sequence that TitleWithEscapes prepends to the title.
        /// </summary>
        static string GetDefaulTitleEscape()
        {
            return "\u00F5\u0002\u00FB\u0000";
        }

        #region date

		/// <summary>
		/// Packs a date into one integer: day in the low 5 bits, month in the next 4, year above
		/// them.
		/// </summary>
		static uint DateToUInt(DateTime dt)
        {
            return (UInt32)(((dt.Year * 16) + dt.Month) * 32 + dt.Day);
        }

        static DateTime UIntToDate(UInt32 t)
        {
            // Reverses DateToUInt: 579 gives year 579 / 512 = 1, month (579 / 32) % 16 = 18 % 16 =
            // 2, day 579 % 32 = 3.
            UInt32 year = t / (32 * 16);
            UInt32 month = (t / 32) % (16);
            UInt32 day = t % 32;

            return new DateTime((int)year, (int)month, (int)day);
        }

        #endregion date

        #region parammask

        /// <summary>
        /// The mask is the union of the bits each attribute and rule byte selects; writer and
        /// reader both call it, so they agree on which sections are present.
        /// </summary>
        private static FDParamMask GetParamMask(FieldItemDef item)
        {
            FDParamMask ret = GetParamMask(item.CommonAttributes);

            // OR in the InputRule paramMask
            ret |= GetParamMask(item.InputRule);

            // OR in the PromptRule param masks
            ret |= GetParamMask(item.PromptRules);

            return ret;
        }

        /// <summary>
        /// Conditional items have no prompt rules, so only attributes and input rule contribute.
        /// </summary>
        private static FDParamMask GetParamMask(ConditionalItemDef item)
        {
            FDParamMask ret = GetParamMask(item.CommonAttributes);

            // OR in the InputRule paramMask
            ret |= GetParamMask(item.InputRule);

            return ret;
        }

        /// <summary>
        /// Attribute bit 0x10 selects min/max and 0x20 the scaled section; e.g. attributes 0x0030
        /// set both.
        /// </summary>
        private static FDParamMask GetParamMask(FDCommonAttribute ca)
        {
            FDParamMask ret = FDParamMask.NONE;

            if (0 < ((UInt16)ca & 0x10))
            {
                ret |= FDParamMask.MIN_MAX;
            }

            if (0 < ((UInt16)ca & 0x20))
            {
                ret |= FDParamMask.SCALED;
            }

            return ret;
        }

        /// <summary>
        /// Each input rule selects at most one section; DO_FORM, SEND and unlisted rules add
        /// nothing.
        /// </summary>
        private static FDParamMask GetParamMask(FDInputRule ir)
        {
            FDParamMask ret = FDParamMask.NONE;

            switch(ir)
            {
                case FDInputRule.LIST_1:
                    ret |= FDParamMask.LIST_UINTVAR;
                    break;

                case FDInputRule.LIST_2:
                case FDInputRule.LIST_3:
                case FDInputRule.WORD:
                    ret |= FDParamMask.LIST_STRING;
                    break;

                case FDInputRule.COND:
                    ret |= FDParamMask.COND;
                    break;

                case FDInputRule.COND_MIN_MAX:
                    ret |= FDParamMask.COND_MIN_MAX;
                    break;

                case FDInputRule.GOTO:
                    ret |= FDParamMask.ITEM_ID;
                    break;

                case FDInputRule.GOTO_SYS:
                case FDInputRule.GOTO_ITEM:
                    ret |= FDParamMask.ITEM_LIST;
                    break;

                case FDInputRule.LIST_4:
                    ret |= FDParamMask.CLIST_STRING;
                    break;

                case FDInputRule.DO_FORM:
                    break;

                case FDInputRule.SEND:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Only prompt-rule bit 0x02 matters, selecting the length-prefixed prompt string.
        /// </summary>
        private static FDParamMask GetParamMask(FDPromptRule pr)
        {
            FDParamMask ret = FDParamMask.NONE;

            if (0 < ((byte)pr & 0x02))
            {
                ret |= FDParamMask.PROMPT_STRING;
            }

            return ret;
        }

		#endregion parammask

        #region escape codes

        // separates the escape codes from the prompt text, useful for
        // regenerating the prompt text from in-memory data

        public static string SeperateEscapes(Byte[] src, Int32 ix, Int32 len, out int textStartIx)
        {
            // The output cannot be longer than the input, since each byte yields at most one char.
            char[] ret = new char[len];
            int ret_ix = 0;
            int end = ix + len;
            // Stays 0 when no escape is found; otherwise it ends as the index just past the last
            // escape's parameters, e.g. bytes FONT, parameter, 'H', 'i' starting at index 10 give
            // 12 and "Hi".
            textStartIx = 0;

            while (ix < end)
            {
                Byte b = src[ix++];

                switch ((FDPromptEscape)b)
                {
					case FDPromptEscape.FVALUE:
					case FDPromptEscape.STATUS:
					case FDPromptEscape.I_COLOR:
					case FDPromptEscape.CURSOR:
					case FDPromptEscape.COLOR:
					case FDPromptEscape.GOTO:
					case FDPromptEscape.START:
                        // These escapes carry two parameter bytes, skipped along with the code.
                        ix += 2;
                        textStartIx = ix;
                        break;

					case FDPromptEscape.VALUE:
					case FDPromptEscape.DATE:
					case FDPromptEscape.SPEED:
					case FDPromptEscape.LON:
					case FDPromptEscape.LAT:
					case FDPromptEscape.I_ALIGN:
					case FDPromptEscape.ALIGN:
					case FDPromptEscape.I_FONT:
					case FDPromptEscape.I_ATTR:
					case FDPromptEscape.FONT:
					case FDPromptEscape.ATTR:
                        // These escapes carry one parameter byte.
                        ix++;
                        textStartIx = ix;
                        break;

					case FDPromptEscape.COND_2:
					case FDPromptEscape.COND_1:
					case FDPromptEscape.DESC:
					case FDPromptEscape.DSID:
					case FDPromptEscape.FORM:
					case FDPromptEscape.USER:
                        // Escapes whose parameter length is not handled here throw
                        // NotImplementedException, which aborts the whole Parse or ParseFieldItem
                        // call.
                        throw new NotImplementedException("dont know how to handle prompt escape code");

                    default:
                        // Any other byte becomes the char with the same code, 0 to 255.
                        ret[ret_ix++] = (char)b;
                        break;
                }
            }

            return new string(ret, 0, ret_ix);
        }

        #endregion escape codes
    }
}
