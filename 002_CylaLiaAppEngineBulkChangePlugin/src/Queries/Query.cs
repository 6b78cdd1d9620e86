using CylaLia.Core2.Connection;

namespace CylaLia.AppEngine.BulkChangePlugin.Queries
{
    /// <summary>
    /// This class will provide instance to inherited Queries class
    /// based on database
    /// </summary>
    public class Query
    {
        private static IQueries _queries;

        /// <summary>
        /// derived depending on DatabaseType
        /// </summary>
        public static IQueries Queries
        {
            get
            {
                // Built once on first access from ConnectionHolder.DbType and then kept for the
                // life of the process. Both subclasses share the base query methods.
                if (_queries == null)
                {
                    switch (ConnectionHolder.DbType)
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
