/*
 * Serves UDO schemas for tests from an in-memory list that is refilled on every GetSchema call,
 * from the test delegate when one is set and otherwise from a JSON file. The schema name is fixed,
 * and Clear drops the list before running the base cleanup.
 */
using CylaLia.ProcessForce.API.Core.InternalShema;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CylaLia.ProcessForce.API.Core.Provider
{
    internal class MockSchemaProvider : BaseSchemaProvider
    {
        private List<UDOSchema> Repository { get; set; }
        public override UDOSchema GetSchema(string Token, string udoCode, UDOBean bean)
        {
            // The list reloads on each call, so changes to the delegate or the file take effect
            // without calling Clear.
            CheckAndLoadRepository();
            // Matches on the schema Code rather than the bean, and yields the default when no code
            // matches.
            return Repository.FirstOrDefault(p => p.Code == udoCode);
        }
        private void CheckAndLoadRepository()
        {
            if (UnitTestingConstaints.GetSchemasDelegate == null)
            {
                GetSchemasFromFile();
                return;
            }
            GetSchemasFromDelegate();
        }
        public override string GetSchemaName(string Token)
        {
            return "Tests";
        }
        public override void Clear()
        {
            Repository = null;
            base.Clear();
        }
        private void GetSchemasFromFile()
        {
            var serializer = new JsonSerializer();
            // FileMode.Open throws if the file is missing, and the JSON must hold an array of
            // UDOSchema objects.
            using (var fs = new FileStream(UnitTestingConstaints.UdoRepresentationRepositoryPath, FileMode.Open))
            {
                using (var sr = new StreamReader(fs))
                {
                    using (var reader = new JsonTextReader(sr))
                    {
                        Repository = serializer.Deserialize<List<UDOSchema>>(reader);
                    }
                }
            }
        }
        private void GetSchemasFromDelegate()
        {
            Repository = UnitTestingConstaints.GetSchemasDelegate.Invoke();
        }

    }
}
