/*
 * Holds a table name, an optional database name and a list of statement strings that starts empty.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
    [Log("detailed")]
    internal class DbObjectInfo : IDbObjectInfo
    {
        public string TableName { get; private set; }
        public string DatabaseName { get; private set; }
        public IList<string> Statements { get; private set; }

        public DbObjectInfo(string tableName, string dbName = "")
        {
            DatabaseName = dbName;
            // The prefix is always added, so "Users" becomes "@Users" and "@Users" becomes
            // "@@Users".
            TableName = "@" + tableName;
            Statements = new List<string>();
        }
    }
}
