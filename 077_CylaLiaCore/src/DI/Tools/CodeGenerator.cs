/*
 * Produces an eight-character, zero-padded code for a table by running the query layer's
 * code-generating query and reading the first field of the returned recordset. The table name is
 * kept as state, and the overloads that take a name overwrite it before delegating to the
 * one-argument method, so later calls reuse that name.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Queries.Query;
using System;

namespace CylaLia.Core.DI.Tools
{
    public class CodeGenerator : ICodeGenerator
    {
        private string tableName;

        public CodeGenerator(string tableName)
        {
            this.tableName = tableName;
        }

        public string TableName { get => tableName; set => tableName = value; }

        public string GenerateCode(String Token)
        {
            if (String.IsNullOrEmpty(tableName))
            {
                throw new Exception("Incorrect database table name.");
            }

            try
            {
                CTRecordset rs = Queries.Query.Queries.GenerateCode(Token, tableName);

                // Padding with nine zeros and then keeping the last eight characters gives a fixed
                // width: a value of 42 becomes "00000000042" and then "00000042".
                String code = "000000000" + rs.Fields.Item(0).Value.ToString();
                rs.CleanMemory();

                String s = code.Substring(code.Length - 8, 8);
                return s;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string GenerateCode(String Token, String tableName)
        {
            // The name is stored in the instance, not just passed along, so it stays in effect for
            // later calls to the one-argument method.
            TableName = tableName;
            return GenerateCode(Token);
        }
        public string GenerateCode(string Token, string tableName, bool useHistory, string columnName)
        {
            TableName = tableName;
            return GenerateCode(Token);
        }
    }
}
