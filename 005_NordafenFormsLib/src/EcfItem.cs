/*
 * Defines the value holders for form items. An abstract base carries the item and input states,
 * the serialized size and a type tag. Each subclass holds the saved value of one data kind, and
 * the numeric kinds also hold a current value.
 */
using System;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
	public abstract class EcfItem
	{
		/// <summary>
		/// Each subclass fixes this value; only the string variant computes it from its content.
		/// </summary>
		public abstract int BufferLength { get; } // added 5 for the header in most cases.
        public abstract EcfType EcfType { get; }

		public FieldItemState ItemState;
		public FieldInputState InputState;

        protected const int HeaderLength = 1 + 4; // 1 byte for the header, 4 bytes for the length. 

        public override string ToString()
        {
            return EcfType.ToString();
        }
	}

	public class EcfNumeric : EcfItem
	{
		public uint SavedValue;
		public uint CurrentValue;

		public override int BufferLength { get { return 13; } }
        public override EcfType EcfType { get { return EcfType.NumericU32; } }
	}

	public class EcfNumericByte : EcfItem
	{
		public byte SavedValue;
		public byte CurrentValue;

		public override int BufferLength { get { return 7; } }
        public override EcfType EcfType { get { return EcfType.NumericByte; } }
	}

	public class EcfString : EcfItem
	{
		public byte SavedValueMax;
		public string SavedValue;

		/// <summary>
		/// The header plus one byte per character plus one, e.g. "abc" gives 5 + 3 + 1 = 9.
		/// SavedValue must be set before this is read, since its Length is used.
		/// </summary>
		public override int BufferLength { get { return HeaderLength + SavedValue.Length + 1; } }
        public override EcfType EcfType { get { return EcfType.String; } }
	}

	public class EcfByteAndString : EcfItem
	{
		public byte SavedByte;
		public string SavedString;

		public override int BufferLength { get { return 39; } }
        public override EcfType EcfType { get { return EcfType.ByteAndString; } }
	}

	public class EcfPos : EcfItem
	{
		public uint Latitude;
		public uint Longitude;

        public override int BufferLength { get { return 13; } }
        public override EcfType EcfType { get { return EcfType.Pos; } }
	}

	public class EcfConditional : EcfItem
	{
		public bool IsPresent;

		/// <summary>
		/// Always zero; the class carries only the IsPresent flag.
		/// </summary>
		public override int BufferLength { get { return 0; } }
        public override EcfType EcfType { get { return EcfType.Conditional; } }
	}
}
