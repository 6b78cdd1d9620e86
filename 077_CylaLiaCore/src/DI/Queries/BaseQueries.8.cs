using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        /// <summary>
        /// Returns null when the stored query yields no rows, so callers must treat null as an item
        /// with no ordering interval.
        /// </summary>
        public string GetOrderIntervalNameForItemCode(string Token, string ItemCode)
        {
            QueryManager Query = new QueryManager();

            string CommandText = QueryResourceManager.GetResurce("GetOrderIntervalNameForItemCode");

            Query.CommandText = CommandText;
            Query.AddParameter("ItemCode", ItemCode);

            using (CTRecordset Data = Query.Execute(Token))
            {
                // Only the first field of the first row is read.
                return Data.RecordCount == 0 ? null : Data.Fields.Item(0).Value;
            }
        }
    }
}
