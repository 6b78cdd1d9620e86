/*
 * Reads one setting per item (expiry template, shelf life, expiry and consume warnings, serial
 * template) for a single item code. Each method builds its own QueryManager, loads the SQL text by
 * key from QueryResourceManager, binds the item code as "ItemCode", executes under the caller's
 * token and returns the first field of the resulting recordset. The methods share no state, so
 * they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        public string GetItemDetailsExpiryTemplate(string token, string itemCode)
        {
            // The command text is set in the initializer, before AddParameter and Execute, and is
            // looked up by resource key rather than written inline.
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetExpiryTemplate")
            };
            qm.AddParameter("ItemCode", itemCode);
            // The using block disposes the recordset only after the field value has been read and
            // returned.
            using (CTRecordset rs = qm.Execute(token))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        public string GetItemDetailsShelfLifeTime(string token, string itemCode)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsShelfLifeTime")
            };
            qm.AddParameter("ItemCode", itemCode);
            using (CTRecordset rs = qm.Execute(token))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Follows the same pattern as the string lookups, but the first field's value is returned
        /// as an int.
        /// </summary>
        public int GetItemDetailsExpireWarning(string token, string itemCode)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsExpireWarning")
            };
            qm.AddParameter("ItemCode", itemCode);
            using (CTRecordset rs = qm.Execute(token))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        public int GetItemDetailsConsumeWarning(string token, string itemCode)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsConsumeWarning")
            };
            qm.AddParameter("ItemCode", itemCode);
            using (CTRecordset rs = qm.Execute(token))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// The serial template uses the same single-parameter query shape as the expiry template
        /// above.
        /// </summary>
        public string GetItemDetailsSerialTemplate(string token, string itemCode)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsSerialTemplate")
            };
            qm.AddParameter("ItemCode", itemCode);
            using (CTRecordset rs = qm.Execute(token))
            {
                return rs.Fields.Item(0).Value;
            }
        }
    }
}
