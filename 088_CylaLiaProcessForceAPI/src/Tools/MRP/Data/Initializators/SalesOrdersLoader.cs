/*
 * Builds MRP demand documents from the sales order lines that a query returns for the scenario.
 * Each recordset row is one line. Rows sharing a DocEntry are merged into a single document held
 * by the DocumentManager, which is created on first sight and reused after that. LoadData then
 * returns every manager document of type "17", including any placed there before the call.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class SalesOrdersLoader : ILoader
    {
        public string DocType => "17";

        public List<IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            var sqlStatement = MRPQueries.BaseSalesOrderLoader(configuration.Token, false, configuration.Code);
            // The using block disposes the recordset once every row has been read.
            using (var rs = sqlStatement)
            {
                // The loop is bounded by RecordCount and calls MoveNext after each row, so
                // LoadDocument always reads the current row.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(manager, rs);
                    rs.MoveNext();
                }
            }
            // Filters the manager's documents instead of tracking new ones, so documents of this
            // type that were already present are returned too.
            return manager.Documents.Where(p => p.DocType == DocType).ToList();
        }

        void LoadDocument(DocumentManager manager, CTRecordset rs)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc item = null;
            // DocEntry as a string is the lookup key, so a second line of the same order finds the
            // document created for the first line.
            if (manager.ContainsDocument(DocType, docEntry.ToString()))
                item = manager.GetDocument(DocType, docEntry.ToString());
            else
            {
                item = new BaseDocument();
                item.DocType = DocType;
                item.DocNum = rs.Fields.Item("DocNum").Value;
                item.ReleaseDate = rs.Fields.Item("DocDate").Value;
                item.DocEntry = docEntry;
                item.Draft = false;
                item.Source = Source.Document;
                manager.SetDocument(item);
            }
            // OpenInvQty is used, so only the open inventory quantity becomes demand.
            var line = new BaseDocumentLine
            {
                Header = item,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                InventoryQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Direction.Out,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = DateAndTimeConversionsToolClass.MakeDateTime(rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value)
            };
            item.Lines.Add(line);
        }
    }
}
