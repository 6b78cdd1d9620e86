/*
 * Reads the scenario's purchase request rows from a query recordset and groups them into documents
 * keyed by DocEntry, each row becoming one incoming line on its document. LoadData walks the
 * recordset once and hands each current row to LoadDocument, which creates or reuses the header.
 * Transform returns the cached list unchanged.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class PurchaseRequestLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public override string DocType => "1470000113";

        public PurchaseRequestLoader(MRPManager manager) : base(manager)
        {
        }

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            var temp = new Dictionary<int, IDoc>();
            // The query is filtered by the scenario token, scenario code and the manager's GUID,
            // and the using block disposes the recordset once all rows are read.
            using (CTRecordset rs = Query.MRPQueries.PurchaseRequestLoader(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // LoadDocument reads the current row, so it must run before MoveNext advances
                    // the cursor.
                    LoadDocument(temp, rs);
                    rs.MoveNext();
                }
            }

            return new BaseDocumentCache(DocType)
            {
                Value = temp.Values.ToList(),
            };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }

        private void LoadDocument(Dictionary<int, IDoc> temp, CTRecordset rs)
        {
            int docEntry = Convert.ToInt32(rs.Fields.Item("DocEntry").Value);

            IDoc document = null;

            // Rows sharing a DocEntry add lines to one document, so three rows for DocEntry 7 give
            // one header with three lines. DocNum and DocDate come only from the first of those
            // rows.
            if (temp.ContainsKey(docEntry))
                document = temp[docEntry];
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

                temp.Add(docEntry, document);
            }
            // The unboxing casts need OpenInvQty to hold a decimal, ShipDate a DateTime and
            // ShipTime an int, or they throw InvalidCastException. DueDate merges ShipDate and
            // ShipTime through MakeDateTime.
            var line = new BaseDocumentLine()
            {
                Header = document,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Direction.In,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value)
            };
            document.Lines.Add(line);
        }
    }
}
