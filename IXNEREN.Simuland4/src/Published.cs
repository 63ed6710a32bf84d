/*
 * Reads an update description from XML and decides whether it announces a newer build of this
 * program. Deserialize turns the received bytes into a Published instance, and IsNewerThanCurrent
 * compares its four version numbers with the version of the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Product, the version numbers and Type are read from XML attributes; the remaining properties
    /// have no attribute mark, so XmlSerializer maps them to child elements.
    /// </summary>
    [XmlType(TypeName = "Simuland")]
    public class Published
    {
        [XmlAttribute("Product")]
        public string Product { get; set; }

        [XmlAttribute("MajorVersion")]
        public int Major { get; set; }

        [XmlAttribute("MinorVersion")]
        public int Minor { get; set; }

        [XmlAttribute("BuildVersion")]
        public int Build { get; set; }

        [XmlAttribute("Revision")]
        public int Revision { get; set; }

        [XmlAttribute("Type")]
        public ApplicationType Type { get; set; }

        public DateTime PublicationDate { get; set; }

        public List<string> Languages { get; set; }

        public string URL { get; set; }

        public static Published Deserialize(byte[] data)
        {
            var serializer = new XmlSerializer(typeof(Published));
            // StreamReader takes the text encoding from a byte order mark when one is present,
            // otherwise UTF-8.
            using (MemoryStream source = new MemoryStream(data))
                using (StreamReader sr = new StreamReader(source))
                    return (Published)serializer.Deserialize(sr);
        }

        public static bool IsNewerThanCurrent(Published published)
        {
            if (published == null) return false;
            var currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            if (published.Product.Equals("simuland.v4"))
            {
                if (published.Major > currentVersion.Major)
                    return true;
                if (published.Major < currentVersion.Major)
                    return false;

                if (published.Minor > currentVersion.Minor)
                    return true;
                if (published.Minor < currentVersion.Minor)
                    return false;

                if (published.Build > currentVersion.Build)
                    return true;
                if (published.Build < currentVersion.Build)
                    return false;

                if (published.Revision > currentVersion.Revision)
                    return true;
                if (published.Revision < currentVersion.Revision)
                    return false;
                //same version published
                return false;
            }
            return false;
        }
    }
}
