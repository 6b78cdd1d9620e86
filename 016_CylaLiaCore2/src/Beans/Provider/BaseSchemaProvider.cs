/*
 * Caches UDOInfo objects built from schemas that derived classes supply, and can write every
 * cached schema for one schema name to a JSON file. GetRepresentation looks entries up by the
 * schema name derived from the token plus the UDO code, passing a factory that calls GetSchema.
 * GetAllSchemas and SerializeRepository read back only what that cache already holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Exceptions;
using Newtonsoft.Json;
using CylaLia.BaseLayer.Tools;

namespace CylaLia.Core2.Beans.Provider
{
    abstract class BaseSchemaProvider
    {
        /// <summary>
        /// Created lazily by GetRepresentation or Clear, so it is null until one of them runs.
        /// </summary>
        ThreadSafeInitializatorDictionary<string,string,UDOInfo> UDODictionary;
        public abstract UDOSchema GetSchema(string Token, string udoCode, UDOBean bean);
        public abstract string GetSchemaName(string Token);
        public UDOInfo GetRepresentation(string Token, string udoCode ,UDOBean bean)
        {
            try
            {
                if (UDODictionary == null)
                {
                    UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
                }
                // Keys are GetSchemaName(Token) and udoCode, not the token itself, so two tokens
                // whose schema names match use the same keys.
                var udoInfo = UDODictionary.Get(GetSchemaName(Token), udoCode, () =>
                {
                    UDOSchema schema = GetSchema(Token, udoCode, bean);
                    return new UDOInfo(Token, schema, bean);
                });
                return udoInfo;
            }
            catch (Exception e){
                throw ;
            }
        }
        public virtual void Clear()
        {

            try
            {
                // Calling Clear before any lookup just creates the empty dictionary.
                if (UDODictionary == null)
                {
                    UDODictionary = new ThreadSafeInitializatorDictionary<string, string, UDOInfo>();
                }
                else
                    UDODictionary.Clear();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void SerializeRepository(string Token, string path)
        {
            try
            {
                List<UDOSchema> schemas = GetAllSchemas(Token);
                JsonSerializer serializer = new JsonSerializer();
                // File.CreateText replaces any existing file at path; the output is one JSON array
                // of schemas.
                using (StreamWriter sw = File.CreateText(path))
                {
                    serializer.Serialize(sw, schemas);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public List<UDOSchema> GetAllSchemas(string Token)
        {
            try
            {
                string schemaName = GetSchemaName(Token);
                List<UDOSchema> result = new List<UDOSchema>();
                try
                {
                    // If the dictionary is still null or this lookup throws, the empty catch below
                    // swallows it and an empty list is returned.
                    var repository = UDODictionary.GetValues(schemaName);

                    foreach (var pair in repository.GetKeyValuePairs())
                    {
                        UDOSchema schema = pair.Value.Schema;
                        result.Add(schema);
                    }
                }
                catch (Exception e)
                {
                }
                return result;
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
