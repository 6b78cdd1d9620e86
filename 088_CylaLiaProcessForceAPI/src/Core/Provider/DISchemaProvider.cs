/*
 * Answers schema requests from live company data: the schema is looked up by the bean's table
 * name, ignoring the UDO code, and the schema name is the token's company database name, cached
 * per token across all instances.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Collections.Concurrent;

namespace CylaLia.ProcessForce.API.Core.Provider
{
    internal class DISchemaProvider : BaseSchemaProvider
    {
        private static ConcurrentDictionary<string, string> companyDatabases = new ConcurrentDictionary<string, string>();

        public override UDOSchema GetSchema(string Token, string udoCode, UDOBean bean)
        {
            return DatabaseObjectInformationProvider.GetSchema(Token, bean.TableName);
        }

        public override string GetSchemaName(string Token)
        {
            if(companyDatabases.TryGetValue(Token, out string result))
            {
                return result;
            }
            // If another thread stored this token first, TryAdd keeps that value and the indexer
            // below returns it.
            companyDatabases.TryAdd(Token, ConnectionHolder.GetCompany(Token).CompanyDB);
            return companyDatabases[Token];
        }
    }
}
