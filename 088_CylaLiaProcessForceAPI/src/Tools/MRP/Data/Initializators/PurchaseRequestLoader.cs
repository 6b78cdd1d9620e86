using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class PurchaseRequestLoader : ILoader
    {
        public string DocType => "1470000113";

        public List<IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            using (CTRecordset rs = Query.MRPQueries.PurchaseRequestLoader(configuration.Token,configuration.Code))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(manager, rs);
                    rs.MoveNext();
                }


                // Returns every document of this type held by the manager, including ones loaded
                // earlier, not only those read here.
                return manager.Documents.Where(p => p.DocType == DocType).ToList();
            }
        }

        private void LoadDocument(DocumentManager manager, CTRecordset rs)
        {
            int docEntry = Convert.ToInt32(rs.Fields.Item("DocEntry").Value);

            IDoc document = null;

            // Rows of one request share a DocEntry, so reusing the stored header keeps all its
            // lines under one document rather than one per row.
            if (manager.ContainsDocument(DocType, docEntry.ToString()))
                document = manager.GetDocument(DocType, docEntry.ToString());
            else
            {
                document = new BaseDocument()
                {
                    DocType = DocType,
                    DocNum = rs.Fields.Item("DocNum").Value,
                    ReleaseDate = rs.Fields.Item("DocDate").Value,
                    DocEntry = docEntry,
                    Draft = false,
                    Source = Source.Document
                };

                // Registered before its first line is attached, so later rows with the same
                // DocEntry find and extend it.
                manager.SetDocument(document);
            }
            var line = new BaseDocumentLine()
            {
                Header = document,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                InventoryQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Engine.Direction.In,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value)
            };
            document.Lines.Add(line);
        }
    }
}
