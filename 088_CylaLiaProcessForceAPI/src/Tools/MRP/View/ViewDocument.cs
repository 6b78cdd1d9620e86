/*
 * Copies one MRP result reference into a flat view record of document, warehouse and quantity
 * fields; SetPeriodType later assigns its period bucket from an MRPResult cell.
 */
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewDocument : BaseView
    {
        public ViewDocument(MRPResultReference data)
        {
            // A null reference leaves every property at its default instead of throwing:
            // DateTime.MinValue dates, zero quantity and PeriodType None.
            if (data == null) { return; }
            DocNum = data.KeyName;
            DueDate = data.DueDate;
            RecommendationDate = data.RecomendationDate;
            DocType = data.DocType;
            Direction = data.Direction;
            Key = data.Key;
            LineNum = data.LineNum;
            Remarks = data.Remarks;
            Revision = data.Revision;
            WhsCode = data.WhsCode;
            ToWhsCode = data.ToWhsCode;
            Quantity = data.Quantity;
            // The base item and base revision start as the reference's own ItemCode and Revision,
            // so BaseRevision equals Revision right after construction.
            BaseItemCode = data.ItemCode;
            BaseRevision = data.Revision;
            // The forecast count starts as null, meaning unknown rather than zero; Forecasts and
            // Status are not set here.
            ForecastsCount = null;
            IsDelayedSupply = data.IsDelayedSupply;
        }

        public string DocNum { get; set; }

        public System.DateTime DueDate { get; set; }

        public System.DateTime RecommendationDate { get; set; }

        public string DocType { get; set; }

        public CylaLia.ProcessForce.API.Tools.MRP.Data.Direction Direction { get; set; }

        public string Key { get; set; }

        public int? LineNum { get; set; }

        public string Remarks { get; set; }

        public string Revision { get; set; }

        public string WhsCode { get; set; }

        public string ToWhsCode { get; set; }

        public decimal Quantity { get; set; }
        public string BaseItemCode { get; set; }


        public string BaseRevision { get; set; }

        public int? ForecastsCount { get; set; }

        public System.Collections.Generic.List<object> Forecasts { get; set; }

        public LineStatus Status { get; set; }

        public Enums.PeriodType PeriodType { get; set; } = Enums.PeriodType.None;

        public bool IsDelayedSupply { get; set; }

        public void SetPeriodType(MRPResult cell)
        {
            // Extra recommendations go to the Future bucket whatever period the cell holds. Only
            // otherwise is cell.Period read, so it must be non-null in that case.
            if (cell.IsExtraRecommendation)
            {
                PeriodType = Enums.PeriodType.Future;
            }
            else
            {
                PeriodType = cell.Period.Name;
            }
        }
    }
}
