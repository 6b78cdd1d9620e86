/*
 * Runs named SQL resources to look up item details. Each method fetches the command text by key,
 * binds item parameters and executes it with the caller's token. The revision and MRP queries hand
 * back the whole recordset, so the caller must dispose it; the three single-value lookups read the
 * first field and dispose their recordset before returning.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails {

    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries {

        public CTRecordset GetValidItemRevisions(string token, string itemCode, List<string> statuses) {
            QueryManager qm = new QueryManager() {
                CommandText = QueryResourceManager.GetResurce("GetValidItemRevisions")
            };
            qm.AddParameter("ItemCode", itemCode);
            // The status list is turned into one IN-list fragment and bound as a single parameter,
            // not as one parameter per status.
            qm.AddParameter("statuses", QueryManager.GenerateSqlInStatment(statuses));
            // Takes the local machine's date with the time dropped, as year-month-day text, so
            // every call on the same day binds the same value.
            qm.AddParameter("Date", DateTime.Today.ToString("yyyy-MM-dd"));
            return qm.Execute(token);
        }

        public CTRecordset GetMrpDefaultState(string token, string itemCode, string revisionCode) {
            QueryManager qm = new QueryManager() {
                CommandText = QueryResourceManager.GetResurce("GetMrpDefaultState")
            };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("RevisionCode", revisionCode);
            return qm.Execute(token);
        }

        public string GetItemDetailsExpire(string token, string itemCode) {
            QueryManager qm = new QueryManager() {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsExpire")
            };
            qm.AddParameter("ItemCode", itemCode);
            using var rs = qm.Execute(token);
            // Only the first column is read; the using declaration disposes the recordset after
            // this value is taken.
            return rs.Fields.Item(0).Value;
        }

        public string GetItemDetailsConsume(string token, string itemCode) {
            QueryManager qm = new QueryManager() {
                CommandText = QueryResourceManager.GetResurce("GetItemDetailsConsume")
            };
            qm.AddParameter("ItemCode", itemCode);
            using var rs = qm.Execute(token);
            return rs.Fields.Item(0).Value;
        }

        public string GetItemDetailsExpiryType(string token, string itemCode) {
            QueryManager qm = new QueryManager() {
                CommandText = QueryResourceManager.GetResurce("GetExpiryType")
            };
            qm.AddParameter("ItemCode", itemCode);
            // Same pattern as the expiry and consume lookups, but under the resource key
            // "GetExpiryType" rather than a key matching the method name.
            using var rs = qm.Execute(token);
            return rs.Fields.Item(0).Value;
        }
    }
}
