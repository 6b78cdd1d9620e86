/*
 * Hands out one shared IQueries, created on first access from the connection's database type and
 * kept in a static field. Later changes to that database type are therefore not seen.
 */
using CylaLia.Core2.Connection;

namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public class Query
    {
        private static IQueries _queries;

        public static IQueries Queries
        {
            get
            {
                if (_queries == null)
                {
                    switch ((DatabaseType)ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _queries = new QueriesMSSQL();
                            break;

                        case DatabaseType.Hana:
                            _queries = new QueriesHANA();
                            break;
                    }
                }
                return _queries;
            }
        }
    }
}
