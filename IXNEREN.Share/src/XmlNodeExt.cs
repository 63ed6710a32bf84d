/*
 * Deserializes an XmlNode into T. The serializer's root name is taken from the node itself, so the
 * element name does not have to match T's own root. A null node returns null. Read moves onto the
 * node before its subtree is handed to the serializer.
 */
using System.Xml;
using System.Xml.Serialization;

namespace IXNEREN.Share
{
    public static class XmlNodeExt
    {
        public static T? DeserializeNode<T>(this XmlNode? nodeData) where T : class, new()
        {
            if (nodeData is null)
                return null;

            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(nodeData.Name));
            using (var reader = new XmlNodeReader(nodeData))
            {
                reader.Read();
                return (T)serializer.Deserialize(reader.ReadSubtree());
            }
        }
    }
}
