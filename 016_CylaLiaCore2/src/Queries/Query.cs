/*
 * Gives shared, lazily created access to one ISystemQueries implementation, the concrete
 * SystemQueries class, built on the first read of the property.
 */
using CylaLia.Core2.Queries.SystemQueries;
using CylaLia.Core2.Resources;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Queries
{
    public class Query
    {
        /// <summary>
        /// Null until the first read, then reused by every later read.
        /// </summary>
        private static ISystemQueries _SystemQueries;
        public static ISystemQueries SystemQueries
        {
            get
            {
                if (_SystemQueries == null)
                {
                    _SystemQueries = new CylaLia.Core2.Queries.SystemQueries.SystemQueries();
                }

                return _SystemQueries;
            }
        }
    }
}
