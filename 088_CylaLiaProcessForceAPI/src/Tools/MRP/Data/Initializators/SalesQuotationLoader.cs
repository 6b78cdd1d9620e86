/*
 * Turns open sales quotation rows for a scenario into outgoing document lines grouped under
 * headers by DocEntry. LoadData reads the recordset in order, and LoadDocument either reuses the
 * manager's header for the row's entry or creates one and registers it right away. LoadData then
 * returns every document of this type that the manager holds.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class SalesQuotationLoader : ILoader
    {
        public string DocType { get => "23"; }
        public List<IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            using (CTRecordset rs = Query.MRPQueries.SalesQuotationLoader(configuration.Token, configuration.Code))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(manager, rs);
                    rs.MoveNext();
                }
                // ToList runs before the using block disposes the recordset, and the result also
                // includes documents of this type already in the manager.
                return manager.Documents.Where(p => p.DocType == DocType).ToList();
            }
        }
        private void LoadDocument(DocumentManager manager, CTRecordset rs)
        {
            var tDocEntry = (int)rs.Fields.Item("DocEntry").Value;
            IDoc tDoc = null;
            // Rows of one document share a DocEntry, so only the first row for that entry reaches
            // the else branch.
            if (manager.ContainsDocument(DocType, tDocEntry.ToString()))
                tDoc = manager.GetDocument(DocType, tDocEntry.ToString());
            else
            {
                // A new header takes its DocNum and its release date from the first row seen for
                // that entry.
                tDoc = new BaseDocument { DocType = DocType, DocNum = (int)rs.Fields.Item("DocNum").Value, ReleaseDate = (DateTime)rs.Fields.Item("DocDate").Value };
                tDoc.DocEntry = tDocEntry;
                tDoc.Draft = false;
                tDoc.Source = Source.Document;
                // Registering the header here lets later rows find it. For example, rows with
                // entry 7 and LineNum 0 and 1 give one header with two lines.
                manager.SetDocument(tDoc);
            }

            var line = new BaseDocumentLine { Header = tDoc };
            line.ItemCode = (string)rs.Fields.Item("ItemCode").Value;
            line.InventoryQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value;
            // Out marks these quantities as leaving, the opposite of the In set by the purchase
            // order loader.
            line.Direction = Direction.Out;
            line.LineNum = (int)rs.Fields.Item("LineNum").Value;
            line.Revision = (string)rs.Fields.Item("U_Revision").Value;
            line.WhsCode = (string)rs.Fields.Item("WhsCode").Value;
            var tET = (DateTime)rs.Fields.Item("ShipDate").Value;
            // The date and the integer ShipTime field are merged into a single due date for the
            // line.
            line.DueDate = tET.MakeDateTime((int)rs.Fields.Item("ShipTime").Value);
            tDoc.Lines.Add(line);
        }
    }
}
