/*
 * Loads forecast demand for an MRP scenario and turns it into outgoing demand documents. LoadData
 * reads company forecast settings into a ForecastCache, then fetches the forecast header for each
 * filled, selected scenario forecast row and caches it. Transform builds one document per cached
 * forecast, adds a line for each forecast row due on or after the scenario execution date in date
 * order, and picks a demand warehouse for each line. LoadForecastByCode is a separate path that
 * builds one document for a single forecast, numbering it from the loader's own counter.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ForecastLoader : BaseLoader<ForecastCache, List<IDoc>>, IBaseLoader
    {
        /// <summary>
        /// Stamped on every document built here and on the returned cached data.
        /// </summary>
        public override string DocType => "198";
        /// <summary>
        /// Per-instance counter used as DocEntry in LoadForecastByCode; the first document gets 0
        /// and each call adds one.
        /// </summary>
        int fInt = 0;

        public ForecastLoader(MRPManager mRPManager) : base(mRPManager)
        {
        }

        /// <summary>
        /// Fields are read by position, so the order of the names below must match the Item indexes
        /// used when reading. Flags are matched case-insensitively: ConsumeFCT "y" or "Y" sets
        /// ConsumeForecast, and ConsumeMtd "B" sets BackwardForward.
        /// </summary>
        private void InitializeBaseSettings(ref ForecastCache cache, string token)
        {
            var qm = new QueryManager();
            qm.SetSimpleResultFields(new string[] {
                "ConsumeFCT"
                ,"DaysBack"
                ,"DaysFwrd"
                ,"ConsumeMtd"
            });

            qm.SimpleTableName = "OADM";

            // The using block disposes the recordset once the four values are copied into the
            // cache.
            using (var rs = qm.ExecuteSimpleParameters(token))
            {
                cache.ConsumeForecast = rs.Fields.Item(0).Value.ToString().Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                cache.DaysBacward = (int)rs.Fields.Item(1).Value;
                cache.DaysFrward = (int)rs.Fields.Item(2).Value;
                cache.BackwardForward = rs.Fields.Item(3).Value.ToString().Equals("B", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Both ends are inclusive, so a row dated exactly on either bound is kept.
        /// </summary>
        private bool Between(DateTime from, DateTime to, DateTime value)
        {
            return (from <= value && value <= to);
        }

        /// <summary>
        /// Rows must fall between today and the earlier end date, inclusive. The row's warehouse is
        /// copied as is, without the scenario demand-warehouse checks that Transform applies.
        /// </summary>
        private List<IDoc> LoadForecastByCode(IScenario configuration, IScenarioForecast forecast)
        {
            IDoc doc = new BaseDocument();
            doc.Draft = false;
            doc.DocEntry = fInt++;
            (doc as BaseDocument).DocType = DocType;
            doc.Source = Source.Document;
            ((doc as BaseDocument)).ForecastName = forecast.DS_ForecastName;
            IForecast forecastDB = UdoFactoryClass.CreateDocument(configuration.Token, ObjectTypes.Forecast);
            var keyOMFC = QueryManager.ExecuteSimpleQuery<string>(configuration.Token, "@CT_PF_OMFC", "Code", "U_ForecastCode", forecast.U_ForecastCode);
            forecastDB.GetByKey(keyOMFC);
            DateTime endDate = default;

            // Takes the earlier of the two end dates, so a forecast that ends before the scenario
            // ends limits the rows.
            endDate = forecastDB.U_EndDate < configuration.U_EndDate ? forecastDB.U_EndDate : configuration.U_EndDate;

            foreach (var line in forecastDB.Rows.Where(p => Between(System.DateTime.Today, endDate, p.U_Date)).OrderBy(k => k.U_Date))
            {
                var docLine = new BaseDocumentLine();
                docLine.DueDate = line.U_Date;
                docLine.Direction = Direction.Out;
                docLine.Header = doc;
                docLine.DocumentQuantity = ((decimal)line.U_Quantity);
                docLine.ItemCode = line.U_ItemCode;
                docLine.LineNum = line.U_LineNum;
                docLine.Revision = line.U_RevCode;
                docLine.WhsCode = line.U_WhsCode;
                doc.Lines.Add(docLine);
            }

            return new List<IDoc>() { doc };
        }

        public override LoaderCachedData<ForecastCache> LoadData(IScenario configuration)
        {
            var cache = new ForecastCache();
            InitializeBaseSettings(ref cache, MrpManager.Token);

            // Only rows that are filled in and marked as selected are loaded.
            foreach (var forecast in configuration.Forecasts
                .Where(p => (p as ChildBeans).IsRowFilled() && p.U_Selected == YesNoType.Yes))
            {
                IForecast header = UdoFactoryClass.CreateDocument(MrpManager.Token, ObjectTypes.Forecast) as IForecast;
                string key = QueryManager.ExecuteSimpleQuery<string>(MrpManager.Token, "@CT_PF_OMFC", "Code", "U_ForecastCode", forecast.U_ForecastCode);
                // GetByKey returns 0 on success; forecasts whose lookup fails are left out without
                // any error.
                if (header.GetByKey(key) == 0)
                    cache.AddForecast(header);
            }

            return new LoaderCachedData<ForecastCache>(DocType) { Value = cache };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<ForecastCache> cacheData)
        {
            var forecasts = new List<IDoc>();

            foreach (var cacheForecast in cacheData.Value.Forecasts)
            {
                IDoc doc = new BaseDocument();
                doc.Draft = false;
                (doc as BaseDocument).DocType = DocType;
                doc.Source = Source.Document;
                ((doc as BaseDocument)).ForecastName = cacheForecast.U_ForecastName;
                doc.IdentifierName = cacheForecast.U_ForecastCode;
                doc.Key = cacheForecast.Code;

                // The upper bound is DateTime.MaxValue, so only the lower bound filters. Using
                // .Date drops the time, so rows due on the execution day are kept.
                foreach (var line in cacheForecast.Rows.Where(p => Between(MrpManager.ScenarioData.ExecutionDateTime.Date, DateTime.MaxValue, p.U_Date)).OrderBy(k => k.U_Date))
                {
                    var docLine = new BaseDocumentLine();
                    docLine.DueDate = line.U_Date;
                    docLine.Direction = Direction.Out;
                    docLine.Header = doc;
                    docLine.DocumentQuantity = (decimal)line.U_Quantity;
                    docLine.ItemCode = line.U_ItemCode;
                    docLine.LineNum = line.U_LineNum;
                    docLine.Revision = line.U_RevCode;

                    // Warehouse fallback in order: the row's own warehouse if the scenario lists
                    // it as a demand warehouse. Otherwise the line is skipped when the item has no
                    // entry in ItemManagers. Otherwise the item's default warehouse is used if it
                    // is a demand warehouse, else the alphabetically first non-empty demand
                    // warehouse. If none match, WhsCode stays unset but the line is still added.
                    if (configuration.Warehouses.Any(p => p.U_WhsCode == line.U_WhsCode && p.U_Demand == YesNoType.Yes))
                        docLine.WhsCode = line.U_WhsCode;
                    else if (!MrpManager.ItemManagers.TryGetValue(line.U_ItemCode, out var itemManager))
                        continue;
                    else if (configuration.Warehouses.Any(p => p.U_WhsCode == itemManager.DfltWhs && p.U_Demand == YesNoType.Yes))
                        docLine.WhsCode = itemManager.DfltWhs;
                    else if (configuration.Warehouses.Any(p => !string.IsNullOrEmpty(p.U_WhsCode) && p.U_Demand == YesNoType.Yes))
                        docLine.WhsCode = configuration.Warehouses.Where(p => !string.IsNullOrEmpty(p.U_WhsCode) && p.U_Demand == YesNoType.Yes).OrderBy(p => p.U_WhsCode).First().U_WhsCode;

                    doc.Lines.Add(docLine);
                }

                // A forecast is added even if none of its rows passed the date filter.
                forecasts.Add(doc);
            }

            return forecasts;
        }
    }
}
