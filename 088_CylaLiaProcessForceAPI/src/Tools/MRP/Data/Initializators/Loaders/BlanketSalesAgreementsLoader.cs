/*
 * Reads blanket sales agreement rows for an MRP scenario and turns them into outgoing demand
 * documents. LoadData runs one query and passes each row to LoadDocument. LoadDocument groups rows
 * into one document per DocEntry and splits each row's open quantity over a series of dated lines.
 * Transform then hands the cached list back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class BlanketSalesAgreementsLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public BlanketSalesAgreementsLoader(MRPManager manager) : base(manager) { }

        public override string DocType => "BlanketSalesAgreements";

        public override LoaderCachedData<List<IDoc>> LoadData(Documents.MRP.Scenario.IScenario configuration)
        {
            // Keyed by DocEntry so that every row of the same agreement adds lines to one shared
            // header instead of creating a duplicate document.
            Dictionary<int, IDoc> dict = new Dictionary<int, IDoc>();

            using (CTRecordset rs = Queries.Query.MRPQueries.BlanketSalesAgreementsLoader(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                // The row advances through MoveNext in the loop header, bounded by RecordCount; a
                // query with zero rows yields an empty cached list.
                for (int i = 0; i < rs.RecordCount; i++, rs.MoveNext())
                {
                    LoadDocument(dict, rs);
                }
            }

            LoaderCachedData<List<IDoc>> cache = new BaseDocumentCache(DocType) { Value = dict.Values.ToList() };

            return cache;
        }

        public override List<IDoc> Transform(Documents.MRP.Scenario.IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            // The cached list is returned as is, so callers work on the same list object the cache
            // holds.
            var value = cache.Value;
            return value;
        }

        private void LoadDocument(Dictionary<int, IDoc> dict, CTRecordset rs)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;

            // The header fields come from the first row seen for a DocEntry; later rows of that
            // agreement only contribute lines.
            if (dict.ContainsKey(docEntry))
            {
                doc = dict[docEntry];
            }
            else
            {
                doc = new BaseDocument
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

            decimal qty = (decimal)rs.Fields.Item("OpenInvQty").Value;
            DateTime shipDateOnly = (DateTime)rs.Fields.Item("ShipDate").Value;
            // Both the start and the end date take ShipTime, so the loop bound compares the two at
            // the same time of day.
            DateTime date = DateAndTimeConversionsToolClass.MakeDateTime(shipDateOnly, (int)rs.Fields.Item("ShipTime").Value);
            DateTime toDateOnly = (DateTime)rs.Fields.Item("ToDate").Value;
            DateTime toDate = DateAndTimeConversionsToolClass.MakeDateTime(toDateOnly, (int)rs.Fields.Item("ShipTime").Value);

            // The ship date is always included, even when it falls after ToDate, so every row
            // yields at least one line.
            List<DateTime> dates = new List<DateTime> { date };

            // For example, "W" with ShipDate on the 1st and ToDate on the 22nd gives the 1st, 8th,
            // 15th and 22nd, which is four dates. An unrecognised period keeps only the ship date.
            switch (rs.Fields.Item("DatePeriod").Value)
            {
                case "D":
                    date = date.AddDays(1);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddDays(1);
                    }
                    break;

                case "W":
                    date = date.AddDays(7);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddDays(7);
                    }
                    break;

                case "M":
                    // AddMonths clamps to the month's last day, so a start on the 31st becomes the
                    // 28th or 29th in February, and later steps keep that smaller day.
                    date = date.AddMonths(1);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddMonths(1);
                    }
                    break;

                case "Q":
                    date = date.AddMonths(3);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddMonths(3);
                    }
                    break;

                case "S":
                    date = date.AddMonths(6);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddMonths(6);
                    }
                    break;

                case "A":
                    date = date.AddYears(1);
                    while (date <= toDate)
                    {
                        dates.Add(date);
                        date = date.AddYears(1);
                    }
                    break;

                default:
                    break;
            }

            foreach (var item in dates)
            {
                // Each date gets one line carrying the same LineNum. dates.Count is at least one,
                // so the division never divides by zero; in the weekly example above, an open
                // quantity of 100 becomes 25 per line.
                BaseDocumentLine line = new BaseDocumentLine
                {
                    Header = doc,
                    ItemCode = rs.Fields.Item("ItemCode").Value,
                    DocumentQuantity = qty / dates.Count, // The demand is distributed and consumed on predefined dates
                    Direction = Direction.Out,
                    LineNum = rs.Fields.Item("LineNum").Value,
                    Revision = rs.Fields.Item("U_Revision").Value,
                    WhsCode = rs.Fields.Item("WhsCode").Value,
                    DueDate = item,
                    IsConsumeForecast = (rs.Fields.Item("ConsumeFCT").Value == "Y")
                };

                doc.Lines.Add(line);
            }
        }
    }
}
