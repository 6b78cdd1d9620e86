/*
 * Builds SQL text that inserts, updates or deletes rows of a user table by formatting
 * caller-supplied fragments into statements, with the table name in double quotes. Keys, values,
 * set lists and codes are placed in the text exactly as given.
 */
using System;
using CylaLia.ProcessForce.API.Core.InternalShema;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    [PostSharp.Patterns.Diagnostics.Log]
    internal class HANAStatementsGenerator<T, B> : ADbObjectGenerator<T, B>
         where T : UDOInfo
         where B : UDOBean
    {
        public override string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values)
        {
            string statement;
            try
            {
                // The Code column takes the next value of the sequence named after the table plus
                // "_S", and Name gets an empty string. For table T and values "5", the result is
                // "T_S".NEXTVAL,'',5.
                values = string.Format(@"""{0}_S"".NEXTVAL,", dbObject.TableName)+ "''," + values;
                keys = string.Format(@"""Code"",""Name"",{0}", keys);
                // Placeholder {2} holds the column list and {1} the values, so the argument order
                // differs from the text order.
                statement = string.Format(@"INSERT INTO ""{0}""({2}) VALUES ({1})", dbObject.TableName, values, keys);
            }
            catch(Exception ex)
            {
                throw;
            }

            return statement;
        }
        public override string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code)
        {
            string statement;
            try
            {
                // The code is inserted without added quotes, so a text key must arrive already
                // quoted.
                statement = string.Format(@"UPDATE ""{0}"" SET {1} WHERE ""Code"" = {2}", dbObject.TableName, setList, code);
            }
            catch (Exception ex)
            {
                throw ;
            }

            return statement;
        }
        public override string DeleteTemplateQuery(IDbObjectInfo dbObject, string code)
        {
            string statement;
            try
            {
                statement = string.Format(@"DELETE FROM ""{0}"" WHERE ""Code"" = {1}", dbObject.TableName, code);
            }
            catch (Exception ex)
            {
                throw;
            }

            return statement;
        }
    }
}
