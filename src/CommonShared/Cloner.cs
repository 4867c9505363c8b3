/*
 * Makes deep copies by serializing an object and then deserializing the result. It uses either the
 * binary formatter through a memory stream or XmlSerializer through an XML string. Both methods
 * return default(T) for a null source, and the copy holds only what the chosen serializer writes.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;

namespace CommonShared
{
    public abstract class Cloner
    {
        public static T CloneWithBinaryFormatter<T>(T source)
        {
            T target = default(T);
            // Checks the declared type T, not the runtime type, and runs before the null check, so
            // a null source of a non-serializable T still throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            if (source == null)
            {
                return default(T);
            }
            System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();

            using (Stream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                target = (T)formatter.Deserialize(stream);
            }
            return target;
        }

        public static T CloneWithXmlSerialization<T>(T source)
        {
            if (source.IsNull())
            {
                return default(T);
            }
            T target;
            target = default(T);
            string xode = string.Empty;
            XmlSerializer ser = new XmlSerializer(typeof(T));

            StringWriter sw = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(sw))
            {
                ser.Serialize(writer, source);
                xode = sw.ToString(); 
            }

            // An empty XML string leaves target at default(T).
            if (xode.IsNotNullOrEmpty())
            {
                StringReader sr = new StringReader(xode);
                object o = ser.Deserialize(sr);
                if (o.IsNotNull())
                {
                    target = (T)o;
                }
            }

            return target;
        }
    }
}
