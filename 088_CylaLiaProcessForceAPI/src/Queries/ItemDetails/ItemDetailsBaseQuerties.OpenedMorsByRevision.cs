/*
 * Runs item-detail lookups against the database. Each method fetches a stored command text by key
 * from QueryResourceManager, binds item parameters on a new QueryManager and executes it under the
 * caller's token. Results come back as the raw recordset, as a single code, or as a list of
 * revision rows built by walking the recordset once.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;
using CylaLia.ProcessForce.API.Resources.ItemDetails;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        [Log]
        public CylaLia.Core.DI.Database.CTRecordset GetWarehouseQuantitiesForItem(string Token, string ItemCode, string Revision)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetWarehouseQuantitiesForItem"),
            };

            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("Revision", Revision);

            // The recordset is returned unread and is not disposed here, so the caller must
            // iterate and dispose it.
            var warehouseQtyRecordSet = queryManager.Execute(Token);

            return warehouseQtyRecordSet;
        }

        [Log]
        public string GetDefaultMRPBomCode(string token, string itemCode)
        {
            var query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDefaultBOMForMRP"),
            };

            query.AddParameter("ItemCode", itemCode);
            using (var recordSet = query.Execute(token))
            {
                // If the item has no default BOM row, the method returns null instead of throwing.
                if (recordSet.RecordCount == 0)
                    return null;

                // Only the current row is read, which is the first one because MoveNext is never
                // called, so any further rows are ignored.
                string defaultBomCode = recordSet.Fields.Item("Code").Value;

                return defaultBomCode;
            }
        }

        [Log]
        public IReadOnlyCollection<CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision> GetOpenedMorsByRevision(string Token, string headerItemCode)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetOpenedMorsByRevision"),
            };
            queryManager.AddParameter("ItemCode", headerItemCode);

            // If no rows match, the loop never runs and an empty list is returned rather than
            // null.
            var res = new List<CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision>();
            using (var recordset = queryManager.Execute(Token))
            {
                // RecordCount bounds the loop: with 3 rows the body runs for i = 0, 1 and 2 and
                // adds three entries.
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    var openedMorsByRevision = new CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision
                    {
                        Count = recordset.Fields.Item("Count").Value,
                        Revision = recordset.Fields.Item("U_Revision").Value,
                        AggregatedDocEntries = recordset.Fields.Item("Numbers").Value
                    };
                    res.Add(openedMorsByRevision);
                    // Advancing after each read moves to the next row; without it every entry
                    // would repeat the first row's values.
                    recordset.MoveNext();
                }
            }

            return res;
        }

        [Log]
        public IReadOnlyCollection<CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision> GetOpenedMorsByRevisionComponent(string Token, string componentItemCode)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetOpenedMorsByRevisionComponent"),
            };
            queryManager.AddParameter("ItemCode", componentItemCode);

            var res = new List<CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision>();
            using (var recordset = queryManager.Execute(Token))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    // Count is not assigned here, unlike in the header-item query, so it keeps the
                    // model's default value; the revision comes from the ComponentRevision column.
                    var openedMorsByRevision = new CylaLia.ProcessForce.API.Queries.ItemDetails.Models.BomActiveRevision
                    {
                        Revision = recordset.Fields.Item("ComponentRevision").Value,
                        AggregatedDocEntries = recordset.Fields.Item("Numbers").Value
                    };
                    res.Add(openedMorsByRevision);
                    recordset.MoveNext();
                }
            }

            return res;
        }
    }
}
