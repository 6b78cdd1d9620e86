/*
 * Loads blanket purchase agreements for an MRP scenario from a query recordset and turns them into
 * incoming document lines spread over a delivery schedule. LoadData reads the recordset once and
 * passes each row to LoadDocument, which groups rows by DocEntry into one document each. The
 * resulting list is cached, and Transform returns that cached list unchanged. Each row's open
 * quantity is split evenly across dates stepped from its ship date up to its end date.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class BlanketPurchaseAgreementsLoder : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public override string DocType { get { return "BlanketPurchaseAgreements"; } }

        public BlanketPurchaseAgreementsLoder(MRPManager manager) : base(manager)
        {
        }

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            // Keyed by DocEntry so that several rows of the same agreement share one header
            // document.
            Dictionary<int, IDoc> dict = new Dictionary<int, IDoc>();
            using (CTRecordset rs = ProcessForce.API.Queries.Query.MRPQueries.BlanketPurchaseAgreementsLoder(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                // LoadDocument reads the current row, so MoveNext has to follow it or the same row
                // would be read again.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(dict, rs);
                    rs.MoveNext();
                }
            }
            return new BaseDocumentCache(DocType) { Value = dict.Values.ToList() };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }

        private void LoadDocument(Dictionary<int, IDoc> dict, CTRecordset rs)
        {

            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;

            // Only the first row of an agreement creates the header from DocNum and DocDate; later
            // rows just add lines to it.
            if (dict.ContainsKey(docEntry))
                doc = dict[docEntry];
            else
            {
                doc = new BaseDocument()
                {
                    DocType = DocType,
                    DocNum = rs.Fields.Item("DocNum").Value,
                    ReleaseDate = rs.Fields.Item("DocDate").Value,
                    DocEntry = docEntry,
                    Draft = false,
                    Source = Source.Document
                };
                dict.Add(docEntry, doc);
            }

            decimal openQty = (decimal)rs.Fields.Item("OpenInvQty").Value;

            DateTime pfrom = (DateTime)rs.Fields.Item("ShipDate").Value;
            DateTime from = pfrom.MakeDateTime((int)rs.Fields.Item("ShipTime").Value);

            DateTime pto = (DateTime)rs.Fields.Item("ToDate").Value;
            // Both ends of the schedule take the row's ShipTime.
            DateTime to = pto.MakeDateTime((int)rs.Fields.Item("ShipTime").Value);

            // The start date is always included, so an unmatched DatePeriod or an end date before
            // the start still gives one line with the whole open quantity.
            List<DateTime> dates = new List<DateTime>() { from };
            // Each case steps forward by its period and adds dates while they are not after the
            // end. For example, "W" from Jan 1 to Jan 20 gives Jan 1, Jan 8 and Jan 15.
            switch ((object)rs.Fields.Item("DatePeriod").Value)
            {
                case "D":
                    from = from.AddDays(1);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddDays(1);
                    }
                    break;
                case "W":
                    from = from.AddDays(7);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddDays(7);
                    }
                    break;
                case "M":
                    // AddMonths moves to the last valid day when the target month is shorter, so
                    // Jan 31 becomes Feb 28 and later steps continue from the 28th.
                    from = from.AddMonths(1);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddMonths(1);
                    }
                    break;
                case "Q":
                    from = from.AddMonths(3);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddMonths(3);
                    }
                    break;
                case "S":
                    from = from.AddMonths(6);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddMonths(6);
                    }
                    break;
                case "A":
                    from = from.AddYears(1);
                    while (from <= to)
                    {
                        dates.Add(from);
                        from = from.AddYears(1);
                    }
                    break;
            }

            foreach (DateTime d in dates)
            {

                BaseDocumentLine line = new BaseDocumentLine()
                {
                    Header = doc,
                    ItemCode = rs.Fields.Item("ItemCode").Value,
                    DocumentQuantity = openQty / dates.Count,
                    Direction = Direction.In,
                    LineNum = rs.Fields.Item("LineNum").Value,
                    Revision = rs.Fields.Item("U_Revision").Value,
                    WhsCode = rs.Fields.Item("WhsCode").Value,
                    DueDate = d,
                    IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y"
                };

                doc.Lines.Add(line);

            }

        }


    }
}
