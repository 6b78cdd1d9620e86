/*
 * Turns the forecasts selected in an MRP scenario into outgoing demand documents. LoadData first
 * reads forecast consumption settings from the OADM table into instance fields. It then builds one
 * in-memory document for each filled, selected forecast. Each document's lines are the forecast
 * rows dated from today through the earlier of the forecast's and the scenario's end dates. Every
 * generated document takes its DocEntry from a counter kept by the instance, so the numbering
 * continues across LoadData calls on the same loader.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class ForecastLoader : ILoader
    {
        /// <summary>
        /// Consume the forecast. Parameter from general settings
        /// </summary>
        public bool ConsumeForecast;
        /// <summary>
        /// Days backward for forecast consumption. Parameter from general settings
        /// </summary>
        private int DaysBacward = 0;

        /// <summary>
        /// Days forward for forecast consumption. Parameter from general settings
        /// </summary>

        private int DaysFrward = 0;
        /// <summary>
        /// Backward or forward
        /// </summary>

        private bool BackwardForward;
        public string DocType => "198";
        /// <summary>
        /// Source of DocEntry values for generated documents. It starts at 0, rises by one per
        /// document and is never reset.
        /// </summary>
        private int fInt = 0;
        public List<IDoc> LoadData(IScenario configuration, DocumentManager manager)
        {
            var result = new List<IDoc>();
            // Runs on every call, so the settings fields are overwritten each time LoadData is
            // used.
            InitializeBaseSettings(configuration.Token);

            // Only rows that are filled and marked Yes are loaded, and each one yields exactly one
            // document.
            foreach (var forecast in configuration.Forecasts.Where(p => (p as ChildBeans).IsRowFilled() && p.U_Selected == YesNoType.Yes))
            {
                result.AddRange(LoadForecastByCode(configuration, forecast));
            }

            return result;
        }

        private void InitializeBaseSettings(string token)
        {
            QueryManager qm = new QueryManager();
            // The order matters because the reads below use positions 0 to 3 in this sequence.
            qm.SetSimpleResultFields(new string[] { "ConsumeFCT", "DaysBack", "DaysFwrd", "ConsumeMtd" });
            qm.SimpleTableName = "OADM";

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
            {
                // Y in any letter case enables consumption, and any other value disables it.
                ConsumeForecast = string.Equals(rs.Fields.Item(0).Value, "Y", StringComparison.InvariantCultureIgnoreCase);
                DaysBacward = rs.Fields.Item(1).Value;
                DaysFrward = rs.Fields.Item(2).Value;
                // B in any letter case gives true, and any other method value gives false.
                BackwardForward = string.Equals(rs.Fields.Item(3).Value, "B", StringComparison.InvariantCultureIgnoreCase);
            }
        }
        /// <summary>
        /// Inclusive at both ends, so a row dated exactly on from or to is kept.
        /// </summary>
        private bool Between(DateTime from, DateTime to, DateTime value)
        {
            return from <= value && value <= to;
        }

        private List<IDoc> LoadForecastByCode(IScenario configuration, IScenarioForecast forecast)
        {
            IDoc item = new BaseDocument();
            item.Draft = false;
            // Post-increment means the first document gets 0, the next 1, and so on.
            item.DocEntry = fInt++;
            item.DocType = DocType;
            item.Source = Source.Document;

            IForecast doc = UdoFactoryClass.CreateDocument(configuration.Token, ObjectTypes.Forecast);
            // Finds the record's Code by matching U_ForecastCode in @CT_PF_OMFC, then loads the
            // forecast by that key.
            var docEnt = QueryManager.ExecuteSimpleQuery<string>(configuration.Token, "@CT_PF_OMFC", "Code", "U_ForecastCode", forecast.U_ForecastCode);
            ((IUDOBean)doc).GetByKey(docEnt);
            // Takes the earlier end date, so a forecast ending on day 10 within a scenario ending
            // on day 20 keeps rows up to day 10.
            var endDate = doc.U_EndDate < configuration.U_EndDate ? doc.U_EndDate : configuration.U_EndDate;
            // Rows before today or after endDate are dropped, and the rest are added in date
            // order. If none match, the document is still returned with no lines.
            foreach (IRows row in doc.Rows
              .Where(p => Between(DateTime.Today, endDate, p.U_Date))
              .OrderBy(k => k.U_Date))
            {
                var line = new BaseDocumentLine();
                line.DueDate = row.U_Date;
                // Forecast demand is outgoing stock, the same direction as sales order lines.
                line.Direction = Direction.Out;
                line.Header = item;
                line.InventoryQuantity = (decimal)row.U_Quantity;
                line.ItemCode = row.U_ItemCode;
                line.LineNum = row.U_LineNum;
                line.Revision = row.U_RevCode;
                line.WhsCode = row.U_WhsCode;
                item.Lines.Add(line);
            }

            var retList = new List<IDoc> { item };
            return retList;
        }
    }
}
