/*
 * Picks the query set that matches the database type in ConnectionHolder on first access, then
 * caches it for all callers.
 */
namespace CylaLia.Serialization.Queries
{
    using CylaLia.Core2.Connection;
    using CylaLia.Serialization.Queries.BaseQueries;

    public class Query
    {
        private static IBaseQueries baseQueries = null;

        public static IBaseQueries BaseQueries
        {
            get
            {
                if (baseQueries == null)
                {
                    // The type is read only while nothing is cached, so a later change of database
                    // type keeps the first choice; any other type leaves the field null and the
                    // choice is retried on the next read.
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            baseQueries = new BaseQueiresMSSQL();
                            break;

                        case DatabaseType.Hana:
                            baseQueries = new BaseQueriesHANA();
                            break;
                    }
                }

                return baseQueries;
            }
        }
    }
}
