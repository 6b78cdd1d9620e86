/*
 * Builds INSERT, UPDATE and DELETE text by formatting caller-supplied fragments into fixed
 * templates, with the object's table name wrapped in brackets.
 */
using CylaLia.ProcessForce.API.Core.InternalShema;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    internal class SQLStatementsGenerator<T, B> : ADbObjectGenerator<T, B> where T : UDOInfo where B : UDOBean
    {
        public override string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values)
        {
            // Keys and values are copied verbatim and must match in order: table "@Items",
            // "Code,Name" and "'1','A'" give INSERT INTO [@Items](Code,Name) VALUES ('1','A').
            var retVal = string.Format("INSERT INTO [{0}]({1}) VALUES ({2})", dbObject.TableName, keys, values);
            return retVal;
        }

        public override string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code)
        {
            // Code is placed without quotes, so a text key must arrive already quoted, like
            // "'A1'".
            var retVal = string.Format("UPDATE [{0}] SET {1} WHERE Code = {2}", dbObject.TableName, setList, code);
            return retVal;
        }

        public override string DeleteTemplateQuery(IDbObjectInfo dbObject, string code)
        {
            // Every row whose Code equals the given value is removed.
            var retVal = string.Format("DELETE FROM [{0}] WHERE Code = {1}", dbObject.TableName, code);
            return retVal;
        }
    }
}
