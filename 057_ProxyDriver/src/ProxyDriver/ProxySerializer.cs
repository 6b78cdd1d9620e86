/*
 * Writes an object of a given type to an XML file with XmlSerializer and reads it back; both
 * generic methods require a type with a public parameterless constructor.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using CylaLia.LabelPrinting.Drivers;

namespace ProxyDriver
{
    public class ProxySerializer
    {
        public ProxySerializer()
        {

        }

        public void SerializeObject<T>(string filename, T objectToSerialize)

            where T : new()

        {

            XmlSerializer my_serializer = new XmlSerializer(typeof(T));

            // Any failure while opening the file or serializing is caught and dropped, so the
            // caller gets no sign that the write did not complete.
            try
            {

                using (StreamWriter sw = new StreamWriter(filename))

                {

                    my_serializer.Serialize(sw, objectToSerialize);

                }

            }

            catch (Exception)
            {



            }

        }

        public T DeSerializeObject<T>(string filename)

            where T : new()

        {
            T objectToDeSerialize;
            objectToDeSerialize = default(T);

            XmlSerializer my_Serializer = new XmlSerializer(typeof(T));
            StreamReader sw = new StreamReader(filename);

            // Errors from opening the file or parsing the XML propagate to the caller.
            objectToDeSerialize = (T)my_Serializer.Deserialize(sw);
            sw.Close();

            return objectToDeSerialize;

        }

    }
}
