using CylaLia.Core2.Connection;

namespace CylaLia.Core2.DI.Queries
{
    /// <summary>
    /// Entry point to the database-specific queries of the connected company.
    /// </summary>
    public class Query
    {
        private static IQueries _queries { get; set; }

        /// <summary>
        /// Core2 holds the HANA queries only, so another database type gives null (and is asked
        /// again on the next read).
        /// </summary>
        public static IQueries Queries
        {
            get
            {
                if (_queries != null)
                    return _queries;
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    _queries = new HanaQueries();
                return _queries;
            }
        }
    }
}
