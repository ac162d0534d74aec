using System.Xml;
using System.Text;

using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// A basic Interface for XML Encoding and Decoding
    /// </summary>
    public interface IXmlCoder
    {
        /// <summary>
        /// Decode reports failure through the returned IError.
        /// </summary>
        IError Decode(XmlNode node);

        IDataStatus<XmlNode> Encode(XmlDocument doc, string name);

        /// <summary>
        /// EncodeRaw either returns the text or appends it to a supplied StringBuilder.
        /// </summary>
        IDataStatus<string> EncodeRaw();

        IError EncodeRaw(StringBuilder str);
    }
}
