using System.Xml;
using Nordafen.Common.Utility;

/// <remarks>
/// Making this public violates the idea that the corext .net library
/// should contain only extension methods for core types, but we are doing it anyway.
/// </remarks>
namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// This supports the XmlCoder interface
    /// </summary>
    public static class XmlDocumentExtensions
    {
        public static XmlNode CreateBasicNode(this XmlDocument xd, string name)
        {
            // A null namespace URI makes a plain element with no namespace.
            return xd.CreateNode(XmlNodeType.Element, name, null);
        }

        public static XmlAttribute CreateBasicAttribute(this XmlDocument xd, string name, string content)
        {
            // InnerText is set after creation, so the content is escaped as text rather than
            // parsed as markup.
            XmlAttribute x = xd.CreateAttribute(name);
            x.InnerText = content;
            return x;
        }

        public static XmlNode CreateBasicTextNode(this XmlDocument xd, string name, string content)
        {
            XmlNode x = xd.CreateBasicNode(name);
            x.InnerText = content;
            return x;
        }

        public static XmlNode CreateBasicAttributeNode(this XmlDocument xd, string name, string attribute, string data)
        {
            XmlNode x = xd.CreateBasicNode(name);
            // Attributes is non-null here because the node is always created as an element.
            x.Attributes.Append(xd.CreateBasicAttribute(attribute, data));
            return x;
        }
    }
}
