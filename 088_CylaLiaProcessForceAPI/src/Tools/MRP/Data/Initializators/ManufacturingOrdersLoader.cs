/*
 * Gathers manufacturing order entries from a query, loads those orders in bulk, and adds the ones
 * the document manager does not yet hold. The manager is shared state: documents already in it are
 * kept, and the returned list is filtered from everything the manager holds, not only from this
 * call's results.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class ManufacturingOrdersLoader : ILoader
    {
        public string DocType { get => "CT_PF_ManOrd"; }
        public List<Tools.MRP.Obj.IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            List<int> docEntries = new List<int>();
            // The recordset is disposed when the using block ends, so entries are copied into a
            // plain list first.
            using (CTRecordset rs = Query.MRPQueries.BaseManufacturingOrderLoader(configuration.Token, false))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    docEntries.Add(rs.Fields.Item("DocEntry").Value);
                    rs.MoveNext();
                }
            }

            // Distinct means each entry is requested once even if the query returns it on several
            // rows.
            var orders = BulkUdoConverter.GetBulkObjects<int>(configuration.Token, ObjectTypes.ManufacturingOrder, docEntries.Distinct());
            // OfType drops any returned object that does not implement IDoc.
            foreach (var order in orders.OfType<IDoc>())
            {
                // An existing document with the same type and entry wins, so a reload never
                // replaces it.
                if (!manager.ContainsDocument(order.DocType, order.DocEntry.ToString()))
                    manager.SetDocument(order);
            }

            // Type names are compared ignoring case under the current culture.
            var toReturn = manager.Documents.Where(p => p.DocType.Equals("CT_PF_ManufacOrd", System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            return toReturn;
        }
    }
}
