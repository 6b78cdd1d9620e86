/*
 * Writes and reads objects of any type with a parameterless constructor as XML files through
 * XmlSerializer. A serializer is built for the type on each call.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public class Serializer
    {
        public Serializer()
        {

        }
        public void SerializeObject<T>(string filename, T objectToSerialize) where T : new()
        {
            XmlSerializer _xmlSerializer = new XmlSerializer(typeof(T));
            try
            {
                // StreamWriter(filename) creates or truncates the file, so a save replaces
                // everything the file held before.
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    _xmlSerializer.Serialize(writer, objectToSerialize);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        public T DeSerializeObject<T>(string filename) where T : new()
        {
            T result = default(T);

            XmlSerializer xml = new XmlSerializer(typeof(T));
            StreamReader reader = new StreamReader(filename);
            // XML that is not well formed makes Deserialize throw InvalidOperationException, and a
            // missing file already makes the StreamReader above throw FileNotFoundException.
            result = (T)xml.Deserialize(reader);
            reader.Close();
            return result;
        }

    }
}
