/*
 * Runs named SQL queries, loaded from a resource store by key, against the database connection
 * identified by the token. Each method builds a fresh QueryManager, sets its command text from the
 * resource and executes it; only the phantom check binds a parameter. Two methods hand back the
 * open recordset, while the other two read the rows and dispose it.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        /// <summary>
        /// This method is checking if there is BOM (Bill of Materials) in SAP and it the child is Phantom BOM
        /// </summary>
        /// <param name="token">Connection Token</param>
        /// <param name="item">Child item code</param>

        public string CheckIfThereIsSapBomForBomChildThatIsPhantom(string token, string item)
        {
            QueryManager qp = new QueryManager();
            qp.CommandText = QueryResourceManager.GetResurce("CheckIfThereIsSapBomForBomChildThatIsPhantom");
            qp.AddParameter("item", item);
            using (CTRecordset rs = qp.Execute(token))
            {
                // Reads column C1 from the current row only; with no rows the result is an empty
                // string, never null.
                return rs.RecordCount > 0 ? rs.Fields.Item("C1").Value : string.Empty;
            }
        }

        public CTRecordset GetProductionOrdersThatHaveIssuedItems(string token)
        {
            QueryManager qp = new QueryManager();
            qp.CommandText = QueryResourceManager.GetResurce("GetProductionOrdersThatHaveIssuedItems");

            // The recordset is returned undisposed, so the caller must dispose it.
            return qp.Execute(token);
        }

        public CTRecordset GetAsynchronousManufacturingOrders(string token)
        {
            QueryManager qp = new QueryManager();
            qp.CommandText = QueryResourceManager.GetResurce("GetAsynchronousManufacturingOrders");
            return qp.Execute(token);
        }

        public Dictionary<string,string> GetManufacturingOrderRelatedSeries(string token)
        {
            QueryManager qp = new QueryManager();
            qp.CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderRelatedSeries");
            // Capacity 1 is only an initial size; the dictionary grows as rows are added.
            Dictionary<string, string> series = new Dictionary<string, string>(1);
            using (var rs = qp.Execute(token))
            {
                var rc = rs.RecordCount;
                if (rc == 0) return series;
                for (int i = 0; i < rc; i++)
                {
                    // Maps Code to Name; Dictionary.Add throws ArgumentException if two rows share
                    // the same Code.
                    series.Add(rs.Fields.Item("Code").Value.ToString(), rs.Fields.Item("Name").Value);
                    // Advances to the next row; the loop count comes from RecordCount, not from an
                    // end-of-data check.
                    rs.MoveNext();
                }
                return series;
            }
        }
    }
}
