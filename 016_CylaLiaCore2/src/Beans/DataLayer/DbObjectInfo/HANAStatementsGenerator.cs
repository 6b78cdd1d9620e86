/*
 * Builds HANA SQL text for inserting, updating and deleting rows of the table named by
 * dbObject.TableName, with identifiers in double quotes. Callers pass column lists, values, set
 * clauses and codes already formatted, and these are spliced in as given.
 */
using CylaLia.Core2.Beans.InternalSchema;

namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
    class HANAStatementsGenerator<T, B> : ADbObjectGenerator<T, B>
     where T : UDOInfo
     where B : UDOBean
    {
        public override string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values)
        {
            string query;
            values =  "\"" +dbObject.TableName+ "_S\""+".NEXTVAL," + "''," + values;
           
            keys =  string.Format("\"Code\",\"Name\",{0}" , keys);
            query = string.Format("INSERT INTO \"{0}\"({2}) VALUES ({1})", dbObject.TableName, values,keys);
            return query;
        }

        public override string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code)
        {
            string query;

            // Any quoting around code comes from the caller.
            query = string.Format("UPDATE \"{0}\" SET {1} WHERE \"Code\" = {2}", dbObject.TableName, setList, code);

            return query;
        }

        public override string DeleteTemplateQuery(IDbObjectInfo dbObject, string code)
        {
            string query;

            query = string.Format("DELETE FROM \"{0}\" WHERE \"Code\" = {1}", dbObject.TableName, code);

            return query;
        }
    }
}
