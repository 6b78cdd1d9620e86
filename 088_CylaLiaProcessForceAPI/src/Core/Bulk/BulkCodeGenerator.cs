/*
 * Hands out sequential codes for one table. The first request reads a starting number from the
 * database, using the token and the table name set in the constructor. Every later request only
 * increments a counter held in this instance.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.DI.Tools;
using System;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public class BulkCodeGenerator : ICodeGenerator
    {
        private bool firstCodeGenerated = false;
        public string TableName { get; set; }
        private int nextNumber;

        public BulkCodeGenerator(string tableName)
        {
            this.TableName = tableName;
        }

        public string GenerateCode(string Token, string TableName)
        {
            string code;
            try
            {
                // The flag is set only after the database seed has been read, so until then each
                // call takes the GetFirst path.
                if (this.firstCodeGenerated == true)
                {
                    code = this.GetNext();
                }
                else
                {
                    code = this.GetFirst(Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return code;
        }

        public string GetNext()
        {
            string str;
            try
            {
                nextNumber++;
                // Eight zeros are always prefixed, so the string is already longer than eight
                // characters and PadLeft adds nothing: 42 gives 0000000042.
                str = string.Format("00000000{0}", nextNumber).PadLeft(8, '0');
            }
            catch (Exception)
            {
                throw;
            }
            return str;
        }

        private string GetFirst(string Token)
        {
            if (string.IsNullOrEmpty(TableName))
            { throw new Exception("Incorrect database table name."); }
            try
            {
                CTRecordset ctRecordset = CylaLia.Core.DI.Queries.Query.Queries.GenerateCode(Token, TableName);
                // The first field of the returned record is the seed, and GetNext increments it
                // before formatting, so a seed of 41 makes 42 the first code.
                nextNumber = ctRecordset.Fields.Item(0).Value;
                this.firstCodeGenerated = true;
                return GetNext();
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
