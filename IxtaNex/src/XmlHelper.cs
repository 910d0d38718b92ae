using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace IxtaNex
{
    /// <summary>
    /// Reads the text of a child element of a reply node. A missing child or a value that does
    /// not parse gives the type's default.
    /// </summary>
    public static class XmlHelper
    {
        public static string GetXmlStringValue(XmlNode node, string name)
        {
            XmlNode child = node == null ? null : node.SelectSingleNode(name);
            return child == null ? String.Empty : child.InnerText;
        }

        public static bool GetXmlBoolValue(XmlNode node, string name)
        {
            string value = GetXmlStringValue(node, name).Trim();
            return value == "1" || String.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static int GetXmlIntValue(XmlNode node, string name)
        {
            int value;
            Int32.TryParse(GetXmlStringValue(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static Int32 GetXmlInt32Value(XmlNode node, string name)
        {
            return GetXmlIntValue(node, name);
        }

        public static uint GetXmlUIntValue(XmlNode node, string name)
        {
            uint value;
            UInt32.TryParse(GetXmlStringValue(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static UInt32 GetXmlUInt32Value(XmlNode node, string name)
        {
            return GetXmlUIntValue(node, name);
        }

        public static UInt64 GetXmlUInt64Value(XmlNode node, string name)
        {
            ulong value;
            UInt64.TryParse(GetXmlStringValue(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Reads each node the XPath selects under node.
        /// </summary>
        public static List<T> ReadList<T>(XmlNode node, string xpath, Func<XmlNode, T> read)
        {
            List<T> items = new List<T>();
            foreach (XmlNode item in node.SelectNodes(xpath))
            {
                items.Add(read(item));
            }
            return items;
        }

        /// <summary>
        /// Undoes the escaping the service applies to names and paths before it puts them in its
        /// XML; &amp;amp; goes last so that an escaped entity stays as written.
        /// </summary>
        public static string UnescapeXML(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"")
                       .Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
