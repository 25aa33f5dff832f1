using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RalveLor.Kelp.Container {
    /// <summary>
    /// Dictionary object that is serializable
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tvalue"></typeparam>
    public class SerializableDictionary<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>, IXmlSerializable {
        /// <summary>
        /// XML Serializer interface, returns null
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Reading XML and add key
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader) {
            // Each entry is read as one serialized KeyValue element, in the same shape WriteXml
            // writes it.
            var xs = new XmlSerializer(typeof(KeyValue));
            // An empty element such as <dict/> has no end tag, so this must be read before Read
            // moves past it.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty) {
                return;
            }
            // Deserialize consumes one whole entry element, so the loop moves forward until the
            // closing tag of the dictionary.
            while (reader.NodeType != XmlNodeType.EndElement) {
                var kv = xs.Deserialize(reader) as KeyValue;
                if (kv != null) {
                    // Add throws on a duplicate key, so a document repeating a key fails to load.
                    Add(kv.Key, kv.Value);
                }
            }
            // Consumes the closing tag so the caller's reader is left just after this dictionary.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writing content
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer) {
            var xs = new XmlSerializer(typeof(KeyValue));
            // Writes only entry elements; the wrapping element is written by the caller of
            // WriteXml.
            foreach (var key in this.Keys) {
                xs.Serialize(writer, new KeyValue(key, this[key]));
            }
        }

        /// <summary>
        /// Key and value holder
        /// </summary>
        public class KeyValue {
            /// <summary>
            /// Constructor
            /// </summary>
            public KeyValue() {

            }

            /// <summary>
            /// Constructor with parameters
            /// </summary>
            /// <param name="key"></param>
            /// <param name="value"></param>
            public KeyValue(Tkey key, Tvalue value) {
                // Used when writing; the parameterless constructor is what XmlSerializer needs to
                // read an entry back.
                Key = key;
                Value = value;
            }

            /// <summary>
            /// Savable key object
            /// </summary>
            public Tkey Key { get; set; }

            /// <summary>
            /// Savable value
            /// </summary>
            public Tvalue Value { get; set; }
        }
    }
}
