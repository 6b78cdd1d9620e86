/*
 * Supplies UDO schemas for tests by reloading the whole schema list on each GetSchema call, then
 * returning the first schema whose Code matches, or null. The list comes from a delegate when one
 * is set, otherwise from a JSON file, and Clear drops it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CylaLia.Core2.Beans.InternalSchema;
using Newtonsoft.Json;

namespace CylaLia.Core2.Beans.Provider
{
    internal class MockSchemaProvider : BaseSchemaProvider
    {
        List<UDOSchema> Repository { get; set; }
        
        public override UDOSchema GetSchema(string Token, string udoCode, UDOBean bean)
        {
            // The reload happens on every call, not only when Repository is null, so a newly
            // assigned delegate takes effect on the next lookup.
            CheckAndLoadRepository();
            return Repository.FirstOrDefault(p => p.Code == udoCode);
        }

        private void CheckAndLoadRepository()
        {
            // A set delegate takes precedence over the file.
            if (UnitTestingConstaints.GetSchemasDelegate == null)
                GetSchemasFromFile();
            else GetSchemasFromDelegate();
        }

        public override string GetSchemaName(string Token)
        {
            // The token is ignored; every caller gets the same name.
            return "Tests";
        }

        public override void Clear()
        {
            Repository = null;
            base.Clear();
        }

        void GetSchemasFromFile()
        {
            JsonSerializer serializer = new JsonSerializer();
                        
            // FileMode.Open throws if the file does not exist.
            using (FileStream fs = new FileStream(UnitTestingConstaints.UdoRepresentationRepositoryPath, FileMode.Open))
            using (StreamReader sr = new StreamReader(fs))
            using (JsonReader reader = new JsonTextReader(sr))          
                Repository = serializer.Deserialize<List<UDOSchema>>(reader);
        }

        void GetSchemasFromDelegate() => Repository = UnitTestingConstaints.GetSchemasDelegate();        
    }    
}
