/*
 * Wraps XmlSerializer to write an object of type T to a file and to read one back from XML text.
 */
using System.IO;
using System.Xml.Serialization;

namespace LegislatorWord.Document.Utils
{
    public static class XML_Serializer
    {
        public static void SerializeToXml<T>(T obj, string fileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));

            // FileMode.Create replaces any existing file. DeserializeFromXml takes XML text, not a
            // file name, so a saved file must be read into a string first.
            FileStream fs = new FileStream(fileName, FileMode.Create);

            xs.Serialize(fs, obj);

            fs.Close();
        }

        public static T DeserializeFromXml<T>(string xml)
        {
            T result;

            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (TextReader tr = new StringReader(xml))
            {
                result = (T)ser.Deserialize(tr);
            }

            return result;
        }
    }

}
