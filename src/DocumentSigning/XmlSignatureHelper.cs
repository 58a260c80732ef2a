/*
 * Stamps the assembly version into an addenda element of an XML document and can later strip that
 * element out again. AddSignatureVersion picks a prefix and namespace pair using the
 * emitterAddenda flag and finds or creates a container element under the root. It then either
 * appends the version to an existing addenda attribute or creates a new addenda child carrying it.
 * RemoveSignatureNodes uses the same flag to find the container by tag name, removes matching
 * children and the attributes added earlier, and drops the container if nothing is left. Both
 * methods swallow every exception and leave the document as far as they got.
 */
using System;
using System.Xml;

namespace DocumentSigning
{
    internal sealed class XmlSignatureHelper
    {
        protected internal static void AddSignatureVersion(ref XmlDocument xmlDoc, ref bool resultAddenda, bool emitterAddenda = false)
        {
            resultAddenda = false;
            string vcfd = typeof(XmlSignatureHelper).Assembly.GetName().Version.ToString();
            string cfdiPrefix = "", cfdiNamespace = "";

            try
            {
                var xmlns = new XmlNamespaceManager(xmlDoc.NameTable);
                // The flag only chooses which prefix and namespace are registered and used in the
                // container lookup. The addenda element itself always uses the second, fixed
                // prefix and namespace registered below.
                if (emitterAddenda)
                {
                    cfdiPrefix = LocaleSource.GetString(47217);
                    cfdiNamespace = LocaleSource.GetString(47240);
                }
                else
                {
                    cfdiPrefix = LocaleSource.GetString(13304);
                    cfdiNamespace = LocaleSource.GetString(13313);
                }

                xmlns.AddNamespace(cfdiPrefix, cfdiNamespace);
                xmlns.AddNamespace(LocaleSource.GetString(75959), LocaleSource.GetString(75964));
                // The XPath is the prefix joined to a fixed path and is evaluated relative to the
                // root element, so the container must sit where that path expects it.
                var Comprobante = xmlDoc.DocumentElement.SelectSingleNode(cfdiPrefix + LocaleSource.GetString(76031), xmlns);
                if (Comprobante != null)
                {
                    var Addenda = Comprobante.SelectSingleNode(LocaleSource.GetString(76048), xmlns);
                    if (Addenda != null)
                    {
                        // A missing attribute is created with a fixed localized lead text plus the
                        // version. An existing one gets the version appended after a separator, so
                        // each later call appends the version again rather than replacing it.
                        XmlAttribute attrib = Addenda.Attributes[LocaleSource.GetString(76075)];
                        if (attrib == null)
                        {
                            attrib = Addenda.Attributes.Append(xmlDoc.CreateAttribute(LocaleSource.GetString(76075)));
                            Addenda.Attributes.GetNamedItem(LocaleSource.GetString(76075)).Value = LocaleSource.GetString(76088) + vcfd;
                        }
                        else
                        {
                            Addenda.Attributes[LocaleSource.GetString(76075)].Value = Addenda.Attributes[LocaleSource.GetString(76075)].Value + LocaleSource.GetString(76125) + vcfd;
                        }
                        resultAddenda = true;
                    }
                    else
                    {
                        var nodoAddendaCampos = xmlDoc.CreateElement(LocaleSource.GetString(75959), LocaleSource.GetString(76168), LocaleSource.GetString(75964));
                        // Besides the new child, the container gets a namespaced attribute and a
                        // plain attribute holding the addenda namespace URI. The same plain
                        // attribute name and value text reappear in RemoveSignatureNodes.
                        XmlAttribute attrib = xmlDoc.CreateAttribute(LocaleSource.GetString(46821), LocaleSource.GetString(76189), LocaleSource.GetString(46962));
                        attrib.Value = LocaleSource.GetString(76218);
                        Comprobante.Attributes.Append(attrib);
                        attrib = xmlDoc.CreateAttribute(LocaleSource.GetString(76392));
                        attrib.Value = LocaleSource.GetString(75964);
                        Comprobante.Attributes.Append(attrib);
                        nodoAddendaCampos.Attributes.Append(xmlDoc.CreateAttribute(LocaleSource.GetString(76075)));
                        nodoAddendaCampos.Attributes.GetNamedItem(LocaleSource.GetString(76075)).Value = LocaleSource.GetString(76088) + vcfd;

                        Comprobante.AppendChild(nodoAddendaCampos);
                    }
                }
                else
                {
                    // With no container present, a new one is built with the same attributes and
                    // child and appended as the last child of the root.
                    var nodoComprobante = xmlDoc.CreateElement(cfdiPrefix, LocaleSource.GetString(76409), cfdiNamespace);
                    var nodoAddendaCampos = xmlDoc.CreateElement(LocaleSource.GetString(75959), LocaleSource.GetString(76168), LocaleSource.GetString(75964));
                    XmlAttribute attrib = xmlDoc.CreateAttribute(LocaleSource.GetString(46821), LocaleSource.GetString(76189), LocaleSource.GetString(46962));
                    attrib.Value = LocaleSource.GetString(76218);
                    nodoComprobante.Attributes.Append(attrib);
                    attrib = xmlDoc.CreateAttribute(LocaleSource.GetString(76392));
                    attrib.Value = LocaleSource.GetString(75964);
                    nodoComprobante.Attributes.Append(attrib);
                    nodoAddendaCampos.Attributes.Append(xmlDoc.CreateAttribute(LocaleSource.GetString(76075)));
                    nodoAddendaCampos.Attributes.GetNamedItem(LocaleSource.GetString(76075)).Value = LocaleSource.GetString(76088) + vcfd;
                    nodoComprobante.AppendChild(nodoAddendaCampos);
                    xmlDoc.DocumentElement.AppendChild(nodoComprobante);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Acts only when exactly one element with the prefixed tag name exists anywhere in the
        /// document. When there is none, or more than one, the document is left unchanged.
        /// </summary>
        protected internal static void RemoveSignatureNodes(ref XmlDocument xmlDoc, bool emitterAddenda = false)
        {

            try
            {
                XmlNodeList Comprobantes = null;
                string cfdiPrefix = "";
                if (emitterAddenda)
                {
                    cfdiPrefix = LocaleSource.GetString(47217);
                }
                else
                {
                    cfdiPrefix = LocaleSource.GetString(13304);
                }
                Comprobantes = xmlDoc.GetElementsByTagName(cfdiPrefix + LocaleSource.GetString(76031));

                if (Comprobantes.Count == 1)
                {
                    foreach (XmlNode xn in Comprobantes[0].ChildNodes)
                    {
                        // Children are compared by qualified Name, so an addenda element written
                        // with a different prefix does not match.
                        if (xn.Name == LocaleSource.GetString(76048))
                        {
                            Comprobantes[0].RemoveChild(xn);
                        }
                    }
                    if (Comprobantes[0].Attributes.GetNamedItem(LocaleSource.GetString(76424)) != null)
                    {
                        // Replace removes every occurrence of the fixed value text from the
                        // attribute. If only whitespace remains, the attribute is removed below.
                        Comprobantes[0].Attributes.GetNamedItem(LocaleSource.GetString(76424)).Value = Comprobantes[0].Attributes.GetNamedItem(LocaleSource.GetString(76424)).Value.Replace(LocaleSource.GetString(76218), "");
                    }
                    XmlElement Comprobante = (XmlElement)Comprobantes[0];
                    Comprobante.RemoveAttribute(LocaleSource.GetString(76392));
                    if (Comprobantes[0].Attributes.GetNamedItem(LocaleSource.GetString(76424)) != null && Comprobantes[0].Attributes.GetNamedItem(LocaleSource.GetString(76424)).Value.Trim() == "")
                    {
                        Comprobante.RemoveAttribute(LocaleSource.GetString(76424));
                    }
                    //si ya no tiene atributos ni hijos entonces lo elimina

                    if (!Comprobante.HasAttributes && !Comprobante.HasChildNodes)
                    {
                        // RemoveChild expects the container to be a direct child of the root. If
                        // it sits deeper, the call throws and the catch leaves it in place.
                        xmlDoc.DocumentElement.RemoveChild(Comprobantes[0]);
                    }
                }
            }
            catch (Exception ex) { }
        }
    }
}
