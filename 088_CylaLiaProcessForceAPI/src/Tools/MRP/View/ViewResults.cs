/*
 * Turns an MRP result into a view tree. The constructor takes the past-due, history and last
 * periods and the warnings from the report. Transform then walks the report rows and keeps one
 * ViewItem per item code. It creates that item on the code's first row and reuses it for later
 * rows. Each row is passed to its item's FillCollections.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using MRPPeriod = CylaLia.ProcessForce.API.Tools.MRP.Data.MRPPeriod;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewResults : BaseView
    {
        public List<string> Warnings { get; set; }
        public MRPPeriod Past { get; set; }
        public MRPPeriod History { get; set; }
        public MRPPeriod Last { get; set; }
        public List<ViewItem> Results { get; set; }

        public ViewResults() : base()
        {
            Warnings = new List<string>();
            Results = new List<ViewItem>();
            Type = ResultsViewRowType.None;
        }

        /// <summary>
        /// With a null result, only the empty defaults from the parameterless constructor remain;
        /// with a non-null result, scenario must also be non-null, because Transform reads its
        /// lead-time flag.
        /// </summary>
        public ViewResults(MRPResults result = null, IScenario scenario = null) : this()
        {
            if (result != null)
            {
                MRPReport report = result.Report;
                Past = report.GetPastDuePeriod();
                History = report.GetHistoryPeriod();
                Last = report.GetLastPeriod();
                // This assigns the result's own list reference, replacing the empty list created
                // by the default constructor.
                Warnings = result.Warnings;
                Transform(result, scenario);
            }
        }

        public void Transform(MRPResults result, IScenario scenario)
        {
            // Clearing first means a repeated Transform rebuilds the items instead of appending
            // duplicates.
            Results.Clear();
            foreach (MRPResultRow row in result.Report.Rows)
            {
                StockInfoForNoBatchItem noBatchItem = result.GetStockInfoForNoBatchItem(row.ItemCode);
                // The props only take effect for the first row of an item code; later rows reach
                // the existing item and only feed FillCollections.
                GetAddItem(new ViewItemProps()
                {
                    Report = result.Report,
                    NoBatchItem = noBatchItem,
                    Row = row
                })
                .FillCollections(row, scenario.U_UseInternalLeadTime == YesNoType.Yes);
            }
        }

        public ViewItem GetAddItem(ViewItemProps props)
        {
            ViewItem item = GetItem(props.Row.ItemCode);
            if (item == null)
            {
                item = new ViewItem(props);
                Results.Add(item);
            }
            return item;
        }

        public ViewItem GetItem(string itemCode)
        {
            return Results.FirstOrDefault(item => item.ItemCode == itemCode);
        }
    }
}
