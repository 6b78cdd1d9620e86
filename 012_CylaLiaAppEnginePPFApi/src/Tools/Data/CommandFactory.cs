/*
 * Picks the provider-specific command wrapper from the shared ConnectionHolder.DbType, so callers
 * get a HanaBaseCommand for Hana and a SqlBaseCommand for every other database type.
 */
using CylaLia.Core2.Connection;
using System.Data;
using System.Data.Common;

namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    public class CommandFactory
    {
        public static BaseCommand CreateCommand(string cmdText, DbConnection connection)
        {
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                return new HanaBaseCommand(cmdText, connection);
            }
            return new SqlBaseCommand(cmdText, connection);
        }

        /// <summary>
        /// Makes the same provider choice but leaves the command text unset.
        /// </summary>
        public static BaseCommand CreateCommand(DbConnection connection)
        {
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                return new HanaBaseCommand(connection);
            }
            return new SqlBaseCommand(connection);
        }
    }
}
