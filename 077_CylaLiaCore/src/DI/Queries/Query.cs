/*
 * Picks one IQueries implementation from ConnectionHolder.DbType on first access and reuses it for
 * every later call.
 */
using CylaLia.Core.Connection;


namespace CylaLia.Core.DI.Queries
{
    public class Query
    {
        private static IQueries _queries {
            get;set;
                }
        public static IQueries Queries
        {
            get {
                if (_queries != null)
                    return _queries;
                // A type matching neither case leaves the cache null, so null is returned and the
                // choice is retried on the next access.
                switch (ConnectionHolder.DbType)
                {
                    case DatabaseType.Hana:
                        _queries = new HanaQueries();
                        break;
                    case DatabaseType.SQL:
                        _queries = new SqlQueries();
                        break;
                }
                return _queries;
            }

        }
    }
}
