/*
 * Converts objects to and from XML with XmlSerializer. Writing goes to a file through an XmlWriter
 * in the caller's encoding. Reading works from a string held in memory.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Scale.utils
{
    /// <summary>
    /// XML序列化工具
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Writes obj as indented XML in the given encoding, without the xsi/xsd namespaces.
        /// </summary>
        public static void XmlSerializeToFile(Object obj, String path, Encoding encoding)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            XmlWriterSettings settings = new XmlWriterSettings();
            // The encoding both sets the bytes written and is named in the XML declaration.
            settings.Encoding = encoding;
            settings.Indent = true;
            // Creating the writer overwrites any existing file at path, and disposing it flushes
            // the last output.
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                // The runtime type of obj is used, so a derived object is written with its own
                // members.
                new XmlSerializer(obj.GetType()).Serialize(writer, obj, ns);
            }
        }

        public static T XmlDeserialize<T>(String xml, Encoding encoding)
        {
            // The string is turned into bytes and decoded with the same encoding. Because the
            // serializer reads from a TextReader, any encoding named in the XML declaration is not
            // used.
            using (MemoryStream ms = new MemoryStream(encoding.GetBytes(xml)))
            using (StreamReader reader = new StreamReader(ms, encoding))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
