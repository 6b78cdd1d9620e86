/*
 * Immutable server and database pair whose equality and hash code ignore case under the current
 * culture, so it can serve as a dictionary or set key.
 */
using System;

namespace CylaLia.BaseLayer.Connection.Transactions
{
    public class DBInfo
    {
        public readonly string Server;
        public readonly string Database;


        public DBInfo(string server, string database)
        {
            this.Server = server;
            this.Database = database;
        }

        public override bool Equals(object obj)
        {
            var item = obj as DBInfo;
            if (item == null)
                return false;
            return item.Database.Equals(this.Database, StringComparison.CurrentCultureIgnoreCase) && item.Server.Equals(this.Server, StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so instances that Equals treats
            // as equal, such as server "SRV" and "srv", get the same hash.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Server) * 17 + StringComparer.CurrentCultureIgnoreCase.GetHashCode(Database);
        }
    }
}
