/*
 * Four lookups run named SQL text from QueryResourceManager through QueryManager under the
 * caller's Token. Each binds its parameters, reads the result set row by row until EoF and gathers
 * the first column into a list of ints. Two of them skip the query entirely when given no document
 * entries.
 */
#pragma warning disable 1591

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Resources.System;

    public partial class BaseSystemQueries
    {
        /// <summary>
        /// Returns the first-column value of every row the PickReceiptsToClose query yields for
        /// MorEntry, in the order the rows are read.
        /// </summary>
        public List<int> PickReceiptsToClose(string Token, int MorEntry)
        {
            var Result = new List<int>();
            var Query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("PickReceiptsToClose")
            };
            Query.AddParameter("MorEntry", MorEntry);
            using (var rs = Query.Execute(Token))
            {
                while (!rs.EoF)
                {
                    // Only column 0 is kept, and its value goes into the int list. MoveNext below
                    // is what advances toward EoF, so without it the loop would never end.
                    Result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }

            return Result;
        }

        public List<int> PickOrdersNotPicked(string Token, int MorEntry, IEnumerable<int> PorDocEntry)
        {
            var Result = new List<int>();
            // With a null or empty PorDocEntry the method returns an empty list and never builds a
            // query or touches the database.
            if (PorDocEntry is null || !PorDocEntry.Any())
                return Result;
            var Query = new QueryManager { CommandText = QueryResourceManager.GetResurce("PickOrdersNotPicked") };
            Query.AddParameter("MorEntry", MorEntry);
            // PorDocEntry is turned into IN-list text by GenerateSqlInStatment and bound as a
            // single parameter.
            Query.AddParameter("PorDocEntry", QueryManager.GenerateSqlInStatment(PorDocEntry));
            using (var rs = Query.Execute(Token))
            {
                while (!rs.EoF)
                {
                    Result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }

            return Result;
        }

        public List<int> PickReceiptNotPicked(string Token, int MorEntry, IEnumerable<int> PorDocEntry)
        {
            var Result = new List<int>();
            if (PorDocEntry is null || !PorDocEntry.Any())
                return Result;
            var Query = new QueryManager { CommandText = QueryResourceManager.GetResurce("PickReceiptNotPicked") };
            Query.AddParameter("MorEntry", MorEntry);
            Query.AddParameter("PorDocEntry", QueryManager.GenerateSqlInStatment(PorDocEntry));
            using (var rs = Query.Execute(Token))
            {
                while (!rs.EoF)
                {
                    Result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }

            return Result;
        }

        /// <summary>
        /// Items goes into the query the same way, as IN-list text, but no null or empty check
        /// comes first here.
        /// </summary>
        public List<int> GetOpenSalesOrderForItems(string Token, IEnumerable<string> Items)
        {
            var Result = new List<int>();
            var Query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetOpenSalesOrderForItems")
            };
            Query.AddParameter("Items", QueryManager.GenerateSqlInStatment(Items));
            using (var rs = Query.Execute(Token))
            {
                while (!rs.EoF)
                {
                    Result.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }

            return Result;
        }
    }
}
