using System.IO;
using System.Xml.Serialization;

namespace SOLVONIX
{
    public static class XmlHelper
    {
        public static T Deserialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                return (T)xmlSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Serializes by the object's runtime type, so a collection passed as IEnumerable is written
        /// as the list or array it is.
        /// </summary>
        public static string Serialize(object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(value.GetType());
                xmlSerializer.Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
