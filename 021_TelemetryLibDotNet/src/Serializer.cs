/*
 * Thin wrappers that convert objects to and from JSON with Newtonsoft.Json, writing indented
 * output, and to and from XML with XmlSerializer over string readers and writers.
 */
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TelemetryLib_DotNet
{
    public class Serializer
    {
        public T DeserializeFromJSON<T>(string input) where T : class
        {
            return JsonConvert.DeserializeObject<T>(input);
        }

        public string SerializeToJSON<T>(T objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented);
        }

        public T DeserializeFromXML<T>(string input) where T : class
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(input))
            {
                return (T)ser.Deserialize(sr);
            }
        }

        public string SerializeToXML<T>(T ObjectToSerialize)
        {
            // Uses the object's runtime type rather than T, so a derived instance is serialized
            // with its own members; a null argument throws here.
            XmlSerializer ser = new XmlSerializer(ObjectToSerialize.GetType());
            using (StringWriter sw = new StringWriter())
            {
                ser.Serialize(sw, ObjectToSerialize);
                return sw.ToString();
            }
        }
    }
}
