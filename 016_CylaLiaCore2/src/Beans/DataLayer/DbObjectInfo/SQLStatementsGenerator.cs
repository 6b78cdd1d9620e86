/*
 * Builds SQL Server INSERT, UPDATE and DELETE text for the object's table, splicing
 * caller-supplied fragments in unchanged.
 */
namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
    using System;
    using System.Data.SqlClient;

    using CylaLia.Core2.Beans;
    using CylaLia.Core2.Tools;
    using CylaLia.Core2.Beans.InternalSchema;
    using PostSharp.Patterns.Diagnostics;

    internal class SQLStatementsGenerator<T, B> : ADbObjectGenerator<T, B> where T : UDOInfo where B : UDOBean
    {
        public override string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values)
        {
            string query = string.Empty;
            // keys and values go in as given, so they must already be matching comma-separated
            // columns and SQL literals, e.g. "Code,Name" with "'A1','Alpha'".
            query = String.Format("INSERT INTO [{0}]({1}) VALUES ({2})", dbObject.TableName, keys, values);
            return query;
        }

        public override string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code)
        {
            string query = string.Empty;

            // Rows are matched only on the Code column; a text code must arrive already quoted.
            query = String.Format("UPDATE [{0}] SET {1} WHERE Code = {2}", dbObject.TableName, setList, code);

            return query;
        }

        public override string DeleteTemplateQuery(IDbObjectInfo dbObject, string code)
        {
            string query = string.Empty;

            query = String.Format("DELETE FROM [{0}] WHERE Code = {1}", dbObject.TableName, code);

            return query;
        }
    }
}
