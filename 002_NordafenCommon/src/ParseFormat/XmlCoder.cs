using System;
using System.Xml;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public static class XmlCoderExtensions
    {
        /// <summary>
        /// Decode reports failure as an IError, not an exception; a null error means the freshly
        /// built object is returned as the data.
        /// </summary>
        public static IDataStatus<T> CreateDecoded<T>(this XmlNode doc) where T : IXmlCoder, new()
        {
            T obj = new T();
            IError err = obj.Decode(doc);
            return err == null ? new BasicDataStatus<T>(obj) : new BasicDataStatus<T>(err);
        }

        /// <summary>
        /// Decodes as T but returns the result typed as C, which T must implement, so callers can
        /// get an interface-typed status.
        /// </summary>
        public static IDataStatus<C> CreateDecodedCast<T,C>(this XmlNode doc) where T: IXmlCoder, C, new()
        {
            T obj = new T();
            IError err = obj.Decode(doc);
            return err == null ? new BasicDataStatus<C>(obj) : new BasicDataStatus<C>(err);
        }
    }

    public static class XmlCodec
    {
        #region --- Basic Decode Methods ---

        public static IDataStatus<byte[]> DecodeHexBinary(string data)
        {
            // A null result from ToBytesFromHex is the only failure signal; it becomes an error
            // carrying the raw input text.
            byte[] b = Conversions.ToBytesFromHex(data);
            return b != null ? new BasicDataStatus<byte[]>(b)
                : new BasicDataStatus<byte[]>(new BasicError(0, 0, "Failed to parse hex binary", "XmlCodec.DecodeHexBinary", null, data));
        }

        public static IDataStatus<string> EncodeHexBinary(byte[] data)
        {
            // Hex output is always upper case whatever case ToHexString produces.
            return new BasicDataStatus<string>(Conversions.ToHexString(data).ToUpperInvariant());
        }

        public static IDataStatus<byte> DecodeUByte(string data)
        {
            byte b;
            // TryParse uses the current culture here, unlike the float, double and decimal
            // decoders, which use the invariant culture.
            return byte.TryParse(data, out b) ? new BasicDataStatus<byte>(b)
                : new BasicDataStatus<byte>(new BasicError(0, 0, "Failed to parse UByte", "XmlCodec.DecodeUByte", null, data));
        }

        public static IDataStatus<string> EncodeUByte(byte data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<sbyte> DecodeSByte(string data)
        {
            sbyte b;
            return sbyte.TryParse(data, out b) ? new BasicDataStatus<sbyte>(b)
                : new BasicDataStatus<sbyte>(new BasicError(0, 0, "Failed to parse SByte", "XmlCodec.DecodeSByte", null, data));
        }

        public static IDataStatus<string> EncodeSByte(sbyte data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<int> DecodeInt(string data)
        {
            int i;
            return int.TryParse(data, out i) ? new BasicDataStatus<int>(i)
                : new BasicDataStatus<int>(new BasicError(0, 0, "Failed to parse Int", "XmlCodec.DecodeInt", null, data));
        }

        public static IDataStatus<string> EncodeInt(int data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<uint> DecodeUInt(string data)
        {
            uint i;
            return uint.TryParse(data, out i) ? new BasicDataStatus<uint>(i)
                : new BasicDataStatus<uint>(new BasicError(0, 0, "Failed to parse UInt", "XmlCodec.DecodeUInt", null, data));
        }

        public static IDataStatus<string> EncodeUInt(uint data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<long> DecodeLong(string data)
        {
            long l;
            return long.TryParse(data, out l) ? new BasicDataStatus<long>(l)
                : new BasicDataStatus<long>(new BasicError(0, 0, "Failed to parse Long", "XmlCodec.DecodeLong", null, data));
        }

        public static IDataStatus<string> EncodeLong(long data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<ulong> DecodeULong(string data)
        {
            ulong l;
            return ulong.TryParse(data, out l) ? new BasicDataStatus<ulong>(l)
                : new BasicDataStatus<ulong>(new BasicError(0, 0, "Failed to parse ULong", "XmlCodec.DecodeULong", null, data));
        }

        public static IDataStatus<string> EncodeULong(ulong data)
        {
            return new BasicDataStatus<string>(data.ToString());
        }

        public static IDataStatus<float> DecodeFloat(string data)
        {
            float l;
            // NumberStyles.Any with the invariant culture accepts a '.' decimal point, thousands
            // separators, an exponent and a currency symbol, so "1,234.5e1" parses.
            return float.TryParse(data, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out l) ? new BasicDataStatus<float>(l)
                : new BasicDataStatus<float>(new BasicError(0, 0, "Failed to parse Float", "XmlCodec.DecodeFloat", null, data));
        }

        public static IDataStatus<string> EncodeFloat(float data)
        {
            // Invariant culture keeps '.' as the decimal point so the text round-trips through
            // DecodeFloat.
            return new BasicDataStatus<string>(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static IDataStatus<double> DecodeDouble(string data)
        {
            double l;
            return double.TryParse(data, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out l) ? new BasicDataStatus<double>(l)
                : new BasicDataStatus<double>(new BasicError(0, 0, "Failed to parse Double", "XmlCodec.DecodeDouble", null, data));
        }

        public static IDataStatus<string> EncodeDouble(double data)
        {
            return new BasicDataStatus<string>(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static IDataStatus<decimal> DecodeDecimal(string data)
        {
            decimal l;
            return decimal.TryParse(data, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out l) ? new BasicDataStatus<decimal>(l)
                : new BasicDataStatus<decimal>(new BasicError(0, 0, "Failed to parse Decimal", "XmlCodec.DecodeDecimal", null, data));
        }

        public static IDataStatus<string> EncodeDecimal(decimal data)
        {
            return new BasicDataStatus<string>(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static IDataStatus<DateTime> DecodeDateTime(string date)
        {
            DateTime d;
            // hopefully, this format will parse all date/times
            return DateTime.TryParseExact(date, "yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal, out d) ? new BasicDataStatus<DateTime>(d.ToLocalTime())
                : new BasicDataStatus<DateTime>(new BasicError(0, 0, "Failed to parse DateTime", "XmlCodec.DecodeDateTime", null, date));
        }

        public static IDataStatus<string> EncodeDateTime(DateTime date)
        {
            // Mirror of DecodeDateTime: the value goes to UTC before formatting, so a local time
            // written out and read back comes back as the same local time.
            return new BasicDataStatus<string>(date.ToUniversalTime().ToString("s"));
        }
        #endregion

        #region --- Filter Method ---
        /// <summary>
        /// Tests given value with a function, returning an error if the filter rejects.
        /// </summary>
        public static IDataStatus<T> Filter<T>(T data, Func<T, bool> filter, string errTxt = null)
        {
            // The optional errTxt is appended after a colon; when it is null the message has no
            // suffix.
            return filter(data) ? new BasicDataStatus<T>(data) : new BasicDataStatus<T>(
                new BasicError(0, 0, "Datum rejected by filter"+(errTxt == null ? "" : ": "+errTxt), "XmlCodec.Filter", null, data));
        }

        /// <summary>
        /// Tests given value with a function, and if it succeeds, calls another function.
        /// </summary>
        public static IDataStatus<O> Filter<I, O>(I data, Func<I, bool> filter, Func<I, IDataStatus<O>> converter, string errTxt = null)
        {
            // The converter runs only when the filter passes, so it may assume the filter's
            // condition holds.
            return filter(data) ? converter(data) : new BasicDataStatus<O>(
                new BasicError(0, 0, "Datum rejected by filter" + (errTxt == null ? "" : ": " + errTxt), "XmlCodec.Filter", null, data));
        }

        /// <summary>
        /// Tests given value with a function, returning an error if the filter rejects.
        /// </summary>
        public static IDataStatus<T> Filter<T>(IDataStatus<T> data, Func<T, bool> filter, string errTxt = null)
        {
            // An incoming error is passed through untouched and the filter is never called on it.
            return data.IsError || filter(data.Data) ? data : new BasicDataStatus<T>(
                new BasicError(0, 0, "Datum rejected by filter" + (errTxt == null ? "" : ": " + errTxt), "XmlCodec.Filter", null, data));
        }
        #endregion

        #region --- Helper methods for manipulating XML documents ---
        /// <summary>
        /// Default method to call when the DecodeSelector or EncodeSelector methods trap
        /// the case where they are asked to process an optional node which does not exist.
        /// </summary>
        /// <remarks>Generates an error.</remarks>
        public static IError DefaultNuller(XmlNode node, string selector)
        {
            // The error source names DecodeSelector because this is its default handling of a
            // missing node.
            return new BasicError(0, 0, "Could not find required subnode '" + selector + "' of given node", "XmlCodec.DecodeSelector",
                null, node);
        }

        /// <summary>
        /// A basic nuller just sets the given member to the default for the type.
        /// </summary>
        public static IError BasicNuller<T>(ref T data)
        {
            // Matches the IError-returning nuller pattern; null means no error.
            data = default(T);
            return null;
        }

        /// <summary>
        /// This method does the bulk of the work of extracting a child of a given XML node to do
        /// something with it. If there is no child, it calls a method to determine what to do.
        /// The default method is to call a method to generate an error. Instead, the caller
        /// might change the behavior to take no action at all (like might be most appropriate when
        /// decoding an optional element), or set the node's associated data to null.
        /// </summary>
        /// <param name="setter">method to call with the non-null node found at the selector</param>
        public static IError DecodeSelector(XmlNode node, string selector, Func<XmlNode, IError> setter, Func<XmlNode, string, IError> nuller = null)
        {
            XmlNode sub = node.SelectSingleNode(selector);
            // SelectSingleNode takes an XPath selector. A missing node goes to the nuller, or to
            // DefaultNuller when none is given, and so becomes an error.
            return sub == null ? (nuller ?? DefaultNuller)(node, selector) : setter(sub);
        }

        /// <summary>
        /// This is the typical use case of DecodeSelector, using a decoder and setter to do the job.
        /// </summary>
        public static IError DecodeSelector<T>(XmlNode node, string selector, Func<XmlNode, IDataStatus<T>> decoder, Action<T> setter,
            Func<XmlNode, string, IError> nuller = null)
        {
            return DecodeSelector(node, selector, sub =>
            {
                IDataStatus<T> result = decoder(sub);
                // On a decode error the setter is not called, so the target keeps its earlier
                // value.
                if (result.IsError) return result.Error;
                setter(result.Data);
                return null;
            }, nuller);
        }

        /// <summary>
        /// A variation on the decode selector where we do not establish a nuller and allow the setter
        /// to get called with a null argument. Use this when the optional element should just be ignored
        /// because the setter interprets the null value as meaning  that it should do nothing.
        /// </summary>
        /// <param name="setter">method to call with the node found at the selector, or null if not found</param>
        public static IError DecodeSelectorCarryNull(XmlNode node, string selector, Func<XmlNode, IError> setter)
        {
            // No missing-node handling here: the setter must accept null itself.
            return setter(node.SelectSingleNode(selector));
        }

        /// <summary>
        /// This is a variation on the DecodeSelector method with the decoder. In this case, when the selected node
        /// does not exist, the decoder is not run, but the setter is called with the argument being null or equivalent.
        /// </summary>
        /// <typeparam name="T">type of data to decode (and pass to setter)</typeparam>
        /// <param name="node">parent node for the selector</param>
        /// <param name="selector">selects the node to pass to the decoder</param>
        /// <param name="decoder">function to decode the data</param>
        /// <param name="setter">function to call with the decoded data</param>
        public static IError DecodeSelectorCarryNull<T>(XmlNode node, string selector, Func<XmlNode, IDataStatus<T>> decoder, Action<T> setter)
        {
            // The nuller handles the missing node, so the null branch inside the setter lambda is
            // reached only if DecodeSelector passes on a null node.
            return DecodeSelector(node, selector, sub =>
            {
                if (sub != null)
                {
                    IDataStatus<T> result = decoder(sub);
                    if (result.IsError) return result.Error;
                    setter(result.Data);
                }
                else
                {
                    // For reference types default(T) is null; for value types it is zero, which
                    // cannot be told apart from a decoded zero.
                    setter(default(T));
                }
                return null;
            }, (n, s) =>
            {
                setter(default(T));
                return null;
            });
        }

        /// <summary>
        /// Overload for value types: a missing node gives the setter a null T? rather than a zero,
        /// so absence stays distinguishable.
        /// </summary>
        public static IError DecodeSelectorCarryNull<T>(XmlNode node, string selector, Func<XmlNode, IDataStatus<T>> decoder, Action<T?> setter)
            where T: struct
        {
            return DecodeSelector(node, selector, sub =>
            {
                if (sub != null)
                {
                    IDataStatus<T> result = decoder(sub);
                    if (result.IsError) return result.Error;
                    setter(result.Data);
                }
                else
                {
                    setter(default(T?));
                }
                return null;
            }, (n, s) =>
            {
                setter(default(T?));
                return null;
            });
        }

        public static IError EncodeBasic<T>(IDataStatus<T> item, Action<T> setter)
        {
            // The setter is called only when the item carries data, never on an error.
            if (item.IsError) return item.Error;
            setter(item.Data);
            return null;
        }

        /// <summary>
        /// Applies the given encoder to the given data, and passes the result to the setter (e.g. to the document that is building).
        /// </summary>
        /// <typeparam name="D">incoming data type</typeparam>
        /// <typeparam name="T">output data type</typeparam>
        /// <param name="data">the data to encode</param>
        /// <param name="encoder">function to encode</param>
        /// <param name="setter">function to call with the data once successfully encoded</param>
        public static IError EncodeSkipNull<D, T>(D data, Func<D, IDataStatus<T>> encoder, Action<T> setter)
        {
            // Null data produces neither output nor error, so optional members are left out of the
            // document.
            return data == null ? null : EncodeBasic(encoder(data), setter);
        }

        /// <summary>
        /// Call EncodeSkipNull that is hard-coded with the method to encode XmlNodes.
        /// </summary>
        public static IError EncodeSkipNull<D>(D data, XmlDocument doc, string name, Action<XmlNode> setter)
            where D: IXmlCoder
        {
            // Encodes a child coder as an XmlNode named name, skipping it when the member is null.
            return EncodeSkipNull(data, d => d.Encode(doc, name), setter);
        }

        #endregion
    }
}
