/*
 * Builds an eight-character, zero-padded code for a token by running a query against the
 * configured table and keeping the last eight characters of its first field.
 */
using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;

namespace CylaLia.Core2.DI.Tools
{
    public class CodeGenerator
    {
        private string tableName;

        public CodeGenerator(string tableName)
        {
            this.TableName = tableName;
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public string GenerateCode(string Token)
        {
            // An unset or empty table name fails here, before any query runs.
            if ((String.IsNullOrEmpty(tableName)))
            {
                throw new Exception("Incorrect database table name.");
            }

            string result;

            CTRecordset rsCode = null;
            try
            {
                rsCode = Query.Queries.GenerateCode(Token, tableName);
                string tempValue = "000000000" + rsCode.Fields.Item(0).Value.ToString();
                rsCode.CleanMemory();
                // A value of 42 pads to 00000000042 and yields 00000042, while longer values keep
                // only their last eight characters.
                result = tempValue.Substring(tempValue.Length - 8, 8);
            }
            catch (Exception ex) { throw ex; }
            finally { }

            return result;
        }
    }
}
