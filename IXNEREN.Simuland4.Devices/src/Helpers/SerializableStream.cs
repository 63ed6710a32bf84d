using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Keeps one serializable object in a file (the offline caches of LLDP answers, configs and
    /// topology order kept in the project folder).
    /// </summary>
    public static class SerializableStream
    {
        public static void Save(string fileName, object obj)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, obj);
            }
        }

        /// <summary>
        /// Null when the file does not exist yet, so the caller fetches the object and saves it.
        /// </summary>
        public static object Load(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }
    }
}
