using System.IO;
using System.Runtime.Serialization;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Writes any DataContract-serializable object to a file as XML.
    /// </summary>
    public static class SerializableExtension
    {
        /// <summary>
        /// Write serializable class to file as XML
        /// </summary>
        /// <typeparam name="T">Class type</typeparam>
        /// <param name="objectToWrite">Class object</param>
        /// <param name="filePath">XML target file path</param>
        public static void Save<T>(this T objectToWrite, string filePath)
        {

            FileStream writer = null;
            try
            {
                var serializer = new DataContractSerializer(typeof(T));
                // FileMode.Create truncates an existing file, so a failed WriteObject leaves a
                // partial or empty file.
                writer = new FileStream(filePath, FileMode.Create);
                serializer.WriteObject(writer, objectToWrite);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }
    }
}
