/*
 * Holds one object's table name, its database name and a list of SQL statements; only the list's
 * contents can change after construction.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    internal class DbObjectInfo : IDbObjectInfo
    {
        public string TableName { get; private set; }

        public string DatabaseName { get; private set; }

        public IList<string> Statements { get; private set; }

        public DbObjectInfo(string tableName, string dbName = "")
        {
            DatabaseName = dbName;
            // The '@' is always prepended, so callers pass the bare name: "Items" is stored as
            // "@Items".
            TableName = "@" + tableName;

            Statements = new List<string>();
        }
    }
}
