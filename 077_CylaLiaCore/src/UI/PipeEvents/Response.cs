/*
 * Writes a Response holding one string to a stream with BinaryFormatter and reads it back,
 * resolving types through ResponseBinder.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CylaLia.Core.UI.PipeEvents
{
    [Serializable]
    public class Response
    {
        public string ResponseObject { get; set; }
        public void Serialize(Stream stream)
        {
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
        }
        public static Response Deserialize(Stream stream)
        {
            var formatter = new BinaryFormatter();
            // With this binder, every type name recorded in the stream resolves to Response,
            // whatever assembly or name it states.
            formatter.Binder = new ResponseBinder();
            var response = (Response)formatter.Deserialize(stream);
            return response;
        }
    }
    public class ResponseBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Both arguments are ignored.
            var t = typeof(Response);
            return t;
        }
    }
}
