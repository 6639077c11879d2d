using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Zenlelio.Colin3D.Api.Tools
{
    /// <summary> Utility class that allows you to persist data object using the WCF data contract serialization as a means to serialize.</summary>
    public static class Persistence
    {
        /// <summary>Reads an object from disk</summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="fileName">File that you want to read from</param>
        public static T ReadFromFile<T>(string fileName)
        {
            // FileShare.Read lets other readers open the file at the same time, while writers are
            // blocked until it is closed.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return ReadFromStream<T>(stream);
            }
        }

        /// <summary>Reads an typed document from a xml stream</summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="stream">Stream that you want to read from</param>
        public static T ReadFromStream<T>(Stream stream)
        {
            // The type must be a data contract or serializable type. The root element in the
            // stream must match T's contract name and namespace, or ReadObject throws
            // SerializationException.
            var serializer = new DataContractSerializer(typeof(T));
            return (T)serializer.ReadObject(stream);
        }

        /// <summary>Writes an typed document to xml on disk</summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="data">Type instance</param>
        /// <param name="fileName">File that you want to write to</param>
        public static void WriteToFile<T>(T data, string fileName)
        {
            // FileMode.Create truncates an existing file, so a failure during serialization leaves
            // a partial or empty file behind.
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                WriteToStream(data, stream);
            }
        }

        /// <summary>Writes an typed document to xml</summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="data">Type instance</param>
        /// <param name="stream">Stream that you want to write to</param>
        public static void WriteToStream<T>(T data, Stream stream)
        {
            // ConformanceLevel.Auto lets the writer emit the serializer's output without requiring
            // a full document declaration.
            var settings = new XmlWriterSettings
            {
                Indent = true,
                ConformanceLevel = ConformanceLevel.Auto
            };
            // The writers are disposed inner first, which flushes the output into the stream. The
            // stream itself is left open for the caller to close.
            using (var writer = XmlWriter.Create(stream, settings))
            {
                using (var dictionaryWriter = XmlDictionaryWriter.CreateDictionaryWriter(writer))
                {
                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(dictionaryWriter, data);
                }
            }
        }
    }
}
