using System;
using System.Xml;
using System.Xml.Linq;

namespace DocumentSigning
{
    internal static class NodeConverter
    {
        /// <summary>
        /// Copies the node and its subtree into a new XElement with no parent. Reading through an
        /// XmlNodeReader keeps the namespaces of prefixes declared on the node's ancestors.
        /// </summary>
        public static XElement ToXElement(XmlNode node)
        {
            using (XmlNodeReader reader = new XmlNodeReader(node))
            {
                return XElement.Load(reader);
            }
        }
    }
}
