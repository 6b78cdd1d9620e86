/*
 * Part of BaseQueries holding three lookups: an item's order interval name from a resource-stored
 * command, whether an item's procurement method is "M", and an employee's full name. Each passes
 * its Token to query execution.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        public string GetOrderIntervalNameForItemCode(string Token, string ItemCode)
        {
            QueryManager Query = new QueryManager();

            string CommandText = QueryResourceManager.GetResurce("GetOrderIntervalNameForItemCode");

            Query.CommandText = CommandText;
            Query.AddParameter("ItemCode", ItemCode);

            using (CTRecordset Data = Query.Execute(Token))
            {
                // No rows gives null; otherwise the first field of the first row.
                return Data.RecordCount == 0 ? null : Data.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// An item that MRP makes rather than buys: procurement method "M" on the item master.
        /// </summary>
        public bool IsMRPItem(string Token, string ItemCode)
        {
            // The comparison is case-sensitive, and a null result yields false.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "PrcrmntMtd", "ItemCode", ItemCode) == "M";
        }

        /// <summary>
        /// First and last name of the employee (OHEM).
        /// </summary>
        public string GetEmployeeName(string Token, int EmplID)
        {
            string firstName = QueryManager.ExecuteSimpleQuery<string>(Token, "OHEM", "firstName", "empID", EmplID);
            string lastName = QueryManager.ExecuteSimpleQuery<string>(Token, "OHEM", "lastName", "empID", EmplID);
            // Trim drops the stray space when one part is null or empty, e.g. "Ana" and null give
            // "Ana".
            return string.Format("{0} {1}", firstName, lastName).Trim();
        }
    }
}
