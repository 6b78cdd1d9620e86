/*
 * Groups a forecast document's codes, name, percent and quantity totals with its consumed forecast
 * lines; the line list starts empty rather than null.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class ForecastDoc : IForecastDoc
    {
        public string Code { get; set; }
        public string ForecastCode { get; set; }
        public string ForecastName { get; set; }
        public decimal Percent { get; set; }
        public decimal ConsumedQty { get; set; }
        public decimal SumForecastLinesQty { get; set; }
        public List<ConsumedForecastLine> ConsumedForecastLines { get; set; } = new List<ConsumedForecastLine>();
    }
}
