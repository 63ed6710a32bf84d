using System.IO;
using System.Xml;
/// <summary>
/// Every method opens the file again and streams it from the top, so each call sees the current
/// file contents and only the first matching element is used.
/// </summary>
public class FwXmlUtility
{
    private readonly string _filePath;
    private readonly XmlReaderSettings _settings;

    public FwXmlUtility(string filePath)
    {
        _filePath = filePath;
        // Whitespace and comments are skipped, so element positions and the text node after a
        // start tag count only real content; DTDs are ignored rather than rejected.
        _settings = new XmlReaderSettings
        {
            IgnoreWhitespace = true,
            IgnoreComments = true,
            DtdProcessing = DtdProcessing.Ignore
        };
    }

    /// <summary>
    /// Check if a node exists in the XML file.
    /// </summary>
    public bool NodeExists(string nodeName)
    {
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    return true;
                }
            }
        }
        // False also when the file has no such element; a missing or malformed file throws
        // instead.
        return false;
    }

    /// <summary>
    /// Read the entire content of a specific node and its children as a string.
    /// </summary>
    public string ReadNode(string nodeName)
    {
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    // ReadOuterXml returns the element with its attributes and all descendants as
                    // markup.
                    return reader.ReadOuterXml();
                }
            }
        }
        return null; // Node not found
    }

    /// <summary>
    /// Read a specific node and return its content as an XmlElement.
    /// </summary>
    public XmlElement ReadNodeAsElement(string nodeName)
    {
        XmlDocument doc = new XmlDocument();
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    // ReadNode consumes the whole subtree, and returns null if the node read is
                    // not an element.
                    return doc.ReadNode(reader) as XmlElement;
                }
            }
        }
        return null; // Node not found
    }

    /// <summary>
    /// Read a node at a specific position (zero-based) as a string.
    /// </summary>
    public string ReadNodeAtPosition(int position)
    {
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            int currentPosition = 0;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Positions count every element in document order, the root included, so
                    // position 0 is the root and 1 is its first descendant element.
                    if (currentPosition == position)
                    {
                        return reader.ReadOuterXml();
                    }
                    currentPosition++;
                }
            }
        }
        return null; // Node not found
    }

    /// <summary>
    /// Read a node at a specific position (zero-based) and return its content as an XmlElement.
    /// </summary>
    public XmlElement ReadNodeAtPositionAsElement(int position)
    {
        XmlDocument doc = new XmlDocument();
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            int currentPosition = 0;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (currentPosition == position)
                    {
                        return doc.ReadNode(reader) as XmlElement;
                    }
                    currentPosition++;
                }
            }
        }
        return null; // Node not found
    }

    /// <summary>
    /// Count the number of occurrences of a specific node.
    /// </summary>
    public int CountNodes(string nodeName)
    {
        // Counts nested elements of the same name as well, since the reader visits every depth.
        int count = 0;
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Read an attribute value of a specific node.
    /// </summary>
    public string GetNodeAttribute(string nodeName, string attributeName)
    {
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    // Null when the first element with this name lacks the attribute; later
                    // elements with the same name are never looked at.
                    return reader.GetAttribute(attributeName);
                }
            }
        }
        return null; // Attribute not found
    }

    /// <summary>
    /// Read the text content of a specific node.
    /// </summary>
    public string GetNodeValue(string nodeName)
    {
        using (var reader = XmlReader.Create(_filePath, _settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == nodeName)
                {
                    // Only the first child is checked: an element whose first child is another
                    // element, or an empty element, gives null even if text follows later.
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        return reader.Value;
                    }
                }
            }
        }
        return null; // Node not found or has no text content
    }
}
