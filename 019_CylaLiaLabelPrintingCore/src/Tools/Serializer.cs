/*
 * Generic XML file persistence built on XmlSerializer. Writing logs any failure through NLog and
 * rethrows it. Reading lets exceptions propagate without logging. Both methods require T to have a
 * parameterless constructor.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NLog;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public class Serializer
    {
        protected Logger logger = LogManager.GetCurrentClassLogger();

        public Serializer()
        {

        }
        public void SerializeObject<T>(string filename, T objectToSerialize) where T : new()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            try
            {
                // StreamWriter creates or overwrites the file, so a failed Serialize can leave a
                // partially written file behind.
                using (StreamWriter streamWriter = new StreamWriter(filename))
                {
                    xmlSerializer.Serialize(streamWriter, objectToSerialize);
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message + Environment.NewLine + e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The file must exist and contain XML whose root matches T, otherwise StreamReader or
        /// Deserialize throws to the caller.
        /// </summary>
        public T DeSerializeObject<T>(string filename) where T : new()
        {
            T objectToSerialize = default(T);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StreamReader reader = new StreamReader(filename);
            objectToSerialize = (T)xmlSerializer.Deserialize(reader);
            reader.Close();
            return objectToSerialize;
        }
    }
}
