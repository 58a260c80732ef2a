using System.Xml;
using Xunit;

namespace DocumentSigning.Tests
{
    public class XmlSignatureHelperTests
    {
        private const string Original = "<document><item>1</item></document>";
        private static readonly string Version = typeof(XmlSignatureHelper).Assembly.GetName().Version.ToString();

        private static XmlDocument Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        private static XmlElement Container(XmlDocument document)
        {
            return (XmlElement)document.DocumentElement.LastChild;
        }

        [Fact]
        public void StampTwiceThenRemoveGivesBackTheDocument()
        {
            XmlDocument document = Load(Original);
            bool resultAddenda = true;
            XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda);
            Assert.False(resultAddenda);
            XmlElement container = Container(document);
            Assert.Equal(LocaleSource.GetString(13304) + LocaleSource.GetString(76031), container.Name);
            XmlElement addenda = (XmlElement)container.FirstChild;
            Assert.Equal(LocaleSource.GetString(76048), addenda.Name);
            Assert.Equal(LocaleSource.GetString(76088) + Version, addenda.GetAttribute(LocaleSource.GetString(76075)));

            XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda);
            Assert.True(resultAddenda);
            Assert.Equal(LocaleSource.GetString(76088) + Version + LocaleSource.GetString(76125) + Version, addenda.GetAttribute(LocaleSource.GetString(76075)));

            XmlSignatureHelper.RemoveSignatureNodes(ref document);
            Assert.Equal(Load(Original).OuterXml, document.OuterXml);
        }

        [Fact]
        public void EmitterVariantAndExistingContainers()
        {
            XmlDocument document = Load(Original);
            bool resultAddenda = false;
            XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda, true);
            Assert.Equal(LocaleSource.GetString(47217) + LocaleSource.GetString(76031), Container(document).Name);
            Assert.Equal(LocaleSource.GetString(47240), Container(document).NamespaceURI);
            XmlSignatureHelper.RemoveSignatureNodes(ref document, true);
            Assert.Equal(Load(Original).OuterXml, document.OuterXml);

            // A container that stands without the addenda gets the addenda added to it.
            XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda);
            Container(document).RemoveChild(Container(document).FirstChild);
            XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda);
            Assert.False(resultAddenda);
            Assert.Equal(LocaleSource.GetString(76048), Container(document).FirstChild.Name);

            // Two containers: nothing is removed.
            document.DocumentElement.AppendChild(Container(document).CloneNode(true));
            string twoContainers = document.OuterXml;
            XmlSignatureHelper.RemoveSignatureNodes(ref document);
            Assert.Equal(twoContainers, document.OuterXml);

            // Other text beside the stamped value keeps the container and that text.
            document.DocumentElement.RemoveChild(Container(document));
            XmlAttribute mark = (XmlAttribute)Container(document).Attributes.GetNamedItem(LocaleSource.GetString(76424));
            mark.Value = "other " + mark.Value;
            XmlSignatureHelper.RemoveSignatureNodes(ref document);
            Assert.Equal("other ", Container(document).GetAttribute(LocaleSource.GetString(76424)));
            Assert.False(Container(document).HasChildNodes);
        }
    }
}
