/*
 * Caches UDOInfo objects in a two-level dictionary, keyed first by the schema name a subclass
 * derives from the token and then by UDO code. GetRepresentation fills it lazily from the
 * subclass's GetSchema. GetAllSchemas reads back one schema name's entries, and
 * SerializeRepository writes them as JSON.
 */
using CylaLia.BaseLayer.Tools;
using CylaLia.ProcessForce.API.Core.InternalShema;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Core.Provider
{
    [Log]
    internal abstract class BaseSchemaProvider
    {
        private ThreadSafeInitializatorDictionary<string, string, UDOInfo> UDODictionary;

        public abstract UDOSchema GetSchema(string Token, string udoCode, UDOBean bean);

        public UDOInfo GetRepresentation(string Token, string udoCode, UDOBean bean)
        {
            if (UDODictionary == null)
            {
                UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
            }

            // Keying by schema name rather than the raw token lets tokens that map to the same
            // name share entries.
            return UDODictionary.Get(GetSchemaName(Token), udoCode, () =>
             {
                 var schema = GetSchema(Token, udoCode, bean);
                 return new UDOInfo(Token, schema, bean);
             });
        }

        /// <summary>
        /// Creates the dictionary if it is absent and otherwise empties it, so later lookups
        /// rebuild their schemas.
        /// </summary>
        public virtual void Clear()
        {
            if (UDODictionary == null)
            {
                UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
                return;
            }

            UDODictionary.Clear();
        }
        public void SerializeRepository(string Token, string path)
        {
            var schemas = GetAllSchemas(Token);

            var serializer = new JsonSerializer();
            // CreateText replaces any existing file at path.
            using (var file = File.CreateText(path))
            {
                serializer.Serialize(file, schemas);
            }
        }
        public List<UDOSchema> GetAllSchemas(string Token)
        {
            var schemaName = GetSchemaName(Token);

            var shemas = new List<UDOSchema>();
            // Any exception is swallowed, so the list may be empty or partial; before the first
            // GetRepresentation or Clear the dictionary is null and the result is empty.
            try
            {
                foreach (var pair in UDODictionary.GetValues(schemaName).GetKeyValuePairs())
                {
                    var schema = pair.Value.Schema;
                    shemas.Add(schema);
                }
            }
            catch
            {
            }

            return shemas;
        }

        public abstract string GetSchemaName(string Token);
    }
}
