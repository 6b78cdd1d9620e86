/*
 * Turns open purchase order rows for a scenario into incoming document lines grouped under headers
 * by DocEntry. LoadData walks the recordset row by row and passes each row to LoadDocument. For
 * each row, LoadDocument reuses the header the document manager already holds for that entry, or
 * builds a new one. LoadData then returns the manager's documents whose type equals DocType.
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
    public class PurchaseOrdersLoader : ILoader
    {
        public string DocType { get => "22"; }
        public List<IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            // The scenario's token and code select which rows the query returns.
            using (CTRecordset rs = Query.MRPQueries.PurchaseOrderLoader(configuration.Token, configuration.Code))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // LoadDocument reads the current row, so MoveNext must come after it.
                    LoadDocument(manager, rs);
                    rs.MoveNext();
                }
            }
            var toReturn = manager.Documents.Where(p => p.DocType == DocType).ToList();
            return toReturn;
        }
        private void LoadDocument(DocumentManager manager, CTRecordset rs)
        {
            // The manager keys documents by type and entry text, so the entry is converted to a
            // string for each lookup.
            var tDocEntry = (int)rs.Fields.Item("DocEntry").Value;
            IDoc tDoc = null;
            if (manager.ContainsDocument(DocType, tDocEntry.ToString()))
                tDoc = manager.GetDocument(DocType, tDocEntry.ToString());
            else
            {
                // A new header takes its DocNum from the first row seen for that entry.
                tDoc = new BaseDocument { DocType = DocType, DocNum = (int)rs.Fields.Item("DocNum").Value };
                tDoc.DocEntry = tDocEntry;
                tDoc.Draft = false;
                tDoc.Source = Source.Document;
            }

            // Each row adds exactly one line, so two rows with the same entry give one header with
            // two lines.
            var line = new BaseDocumentLine { Header = tDoc };
            line.ItemCode = (string)rs.Fields.Item("ItemCode").Value;
            // These are unboxing casts, so they throw InvalidCastException if a field holds a
            // different runtime type.
            line.InventoryQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value;
            // In is the opposite of the Out used by the sales quotation loader.
            line.Direction = Direction.In;
            line.LineNum = (int)rs.Fields.Item("LineNum").Value;
            line.Revision = (string)rs.Fields.Item("U_Revision").Value;
            line.WhsCode = (string)rs.Fields.Item("WhsCode").Value;
            var tET = (DateTime)rs.Fields.Item("ShipDate").Value;
            // The separate integer ShipTime field is merged into the ShipDate value to form one
            // due date.
            line.DueDate = tET.MakeDateTime((int)rs.Fields.Item("ShipTime").Value);
            tDoc.Lines.Add(line);
        }
    }
}
